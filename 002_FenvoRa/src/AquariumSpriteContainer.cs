using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Serialized sprites are indexed into the dictionary by name for lookups.
/// </summary>
public class AquariumSpriteContainer : MonoBehaviour
{
	private void Awake()
	{
	}

	public Sprite GetSprite(string name)
	{
		return null;
	}

	[SerializeField]
	private List<Sprite> _sprites;

	/// <summary>
	/// Keyed by sprite name, so two sprites with the same name collide.
	/// </summary>
	private Dictionary<string, Sprite> _spriteDictionary;
}
