using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class AquariumBackgroundPrefab : MonoBehaviour
{
	public Bound CrawlerBound
	{
		get
		{
			return null;
		}
	}

	public void PauseAnimations()
	{
	}

	public void ResumeAnimations()
	{
	}

	/// <summary>
	/// Exposed in the inspector context menu to reapply background layering by hand.
	/// </summary>
	[ContextMenu("강제로 배경 리스트 재위치시킴")]
	public void ForceBgLayer()
	{
	}

	[SerializeField]
	private List<ParticleSystem> _particleSystems;

	[SerializeField]
	private List<Animator> _animators;

	/// <summary>
	/// Area that crawling creatures are kept within for this background.
	/// </summary>
	[SerializeField]
	private Bound _crawlerBound;
}
