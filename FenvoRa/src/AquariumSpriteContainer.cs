/*
 * Maps sprite names to a serialized sprite list, building the map in Awake, or on the first
 * GetSprite call if that runs earlier; a later sprite with the same name replaces an earlier one.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class AquariumSpriteContainer : MonoBehaviour
{
	private void Awake()
	{
		_spriteDictionary = new Dictionary<string, Sprite>();
		_sprites?.ForEach(x => _spriteDictionary[x.name] = x);
	}

	/// <summary>
	/// A name not in the list is loaded by name.
	/// </summary>
	public Sprite GetSprite(string name)
	{
		if (_spriteDictionary == null)
		{
			Awake();
		}
		return _spriteDictionary.TryGetValue(name, out Sprite sprite) ? sprite : ResourceManager.GetSprite(name);
	}

	[SerializeField]
	private List<Sprite> _sprites;

	private Dictionary<string, Sprite> _spriteDictionary;
}
