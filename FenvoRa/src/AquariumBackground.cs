/*
 * Shows a tank's background as either a built-in default object or an instance of the data's
 * prefab under a root transform, optionally swapped behind a fade sprite. Set goes through
 * SetToData, which falls back to SetToDefault when the data has no prefab. Both paths destroy the
 * previous instance first, so at most one instance is kept in _currPrefab. Pause, Resume and
 * CrawlerBound forward to that instance, and do nothing or give null while the default shows.
 */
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
			return _currPrefab != null ? _currPrefab.CrawlerBound : null;
		}
	}

	public void SetToDefault()
	{
		DestroyPrevious();
		_defaultBackground.SetActive(true);
	}

	/// <summary>
	/// onFadeOut is optional and may be omitted.
	/// </summary>
	/// <summary>
	/// With animation the fade covers the scene, the background swaps, then the fade clears.
	/// </summary>
	public void Set(AquariumBackgroundData data, bool withAnimation, [Optional] Action onFadeOut)
	{
		// Completes any running swap before starting another, so two fades never overlap.
		_setBgSequence?.Kill(true);
		if (!withAnimation)
		{
			SetToData(data);
			onFadeOut?.Invoke();
			return;
		}
		_setBgSequence = DOTween.Sequence()
			.Append(_fadeSpriteRenderer.DOFade(1f, 0.3f))
			.AppendCallback(() => SetToData(data))
			.Append(_fadeSpriteRenderer.DOFade(0f, 0.3f))
			.OnComplete(() => onFadeOut?.Invoke());
	}

	private void SetToData(AquariumBackgroundData data)
	{
		if (data.prefab == null)
		{
			SetToDefault();
			return;
		}
		DestroyPrevious();
		_defaultBackground.SetActive(false);
		_currPrefab = Instantiate(data.prefab, _instantiateRoot).AddComponentIfMiss<AquariumBackgroundPrefab>();
	}

	public void Pause()
	{
		if (_currPrefab != null)
		{
			_currPrefab.PauseAnimations();
		}
	}

	public void Resume()
	{
		if (_currPrefab != null)
		{
			_currPrefab.ResumeAnimations();
		}
	}

	private void DestroyPrevious()
	{
		if (_currPrefab != null)
		{
			Destroy(_currPrefab.gameObject);
			_currPrefab = null;
		}
	}

	[SerializeField]
	private Transform _instantiateRoot;

	[SerializeField]
	private GameObject _defaultBackground;

	[SerializeField]
	private SpriteRenderer _fadeSpriteRenderer;

	private AquariumBackgroundPrefab _currPrefab;

	private Sequence _setBgSequence;
}
