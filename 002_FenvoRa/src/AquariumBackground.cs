using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DG.Tweening;
using UnityEngine;

public class AquariumBackground : MonoBehaviour
{
	public Bound CrawlerBound
	{
		get
		{
			return null;
		}
	}

	public void SetToDefault()
	{
	}

	/// <summary>
	/// onFadeOut is optional and may be omitted.
	/// </summary>
	public void Set(AquariumBackgroundData data, bool withAnimation, [Optional] Action onFadeOut)
	{
	}

	private void SetToData(AquariumBackgroundData data)
	{
	}

	public void Pause()
	{
	}

	public void Resume()
	{
	}

	private void DestroyPrevious()
	{
	}

	/// <summary>
	/// New background prefabs are created under this transform.
	/// </summary>
	[SerializeField]
	private Transform _instantiateRoot;

	[SerializeField]
	private GameObject _defaultBackground;

	/// <summary>
	/// Renderer used to fade the scene while backgrounds swap.
	/// </summary>
	[SerializeField]
	private SpriteRenderer _fadeSpriteRenderer;

	/// <summary>
	/// The active prefab instance, which Pause, Resume and CrawlerBound act on.
	/// </summary>
	private AquariumBackgroundPrefab _currPrefab;

	/// <summary>
	/// Kept so a running background swap can be controlled before a new one starts.
	/// </summary>
	private Sequence _setBgSequence;
}
