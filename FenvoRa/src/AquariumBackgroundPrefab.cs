/*
 * Holds the animated parts of one background instance: PauseAnimations and ResumeAnimations stop
 * and restart its listed particle systems and animators, and CrawlerBound exposes a serialized
 * bound.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class AquariumBackgroundPrefab : MonoBehaviour
{
	public Bound CrawlerBound
	{
		get
		{
			return _crawlerBound;
		}
	}

	public void PauseAnimations()
	{
		_particleSystems?.ForEach(x => x.Pause());
		_animators?.ForEach(x => x.enabled = false);
	}

	public void ResumeAnimations()
	{
		_particleSystems?.ForEach(x => x.Play());
		_animators?.ForEach(x => x.enabled = true);
	}

	[ContextMenu("강제로 배경 리스트 재위치시킴")]
	public void ForceBgLayer()
	{
		// Each sprite draws behind the ones after it, all behind the tank's contents.
		SpriteRenderer[] sprites = GetComponentsInChildren<SpriteRenderer>(true);
		for (int i = 0; i < sprites.Length; i++)
		{
			// With 3 sprites the orders become -3, -2 and -1, so later children draw on top and
			// all stay below order 0.
			sprites[i].sortingOrder = i - sprites.Length;
		}
	}

	[SerializeField]
	private List<ParticleSystem> _particleSystems;

	[SerializeField]
	private List<Animator> _animators;

	[SerializeField]
	private Bound _crawlerBound;
}
