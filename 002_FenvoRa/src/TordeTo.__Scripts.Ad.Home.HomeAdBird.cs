using System;
using DG.Tweening;
using UnityEngine;

public class HomeAdBird : MonoBehaviour
{
	public void FlyIn()
	{
	}

	public void FlyOutToStartPos()
	{
	}

	/// <summary>
	/// The flight lasts 3 seconds unless a time is given.
	/// </summary>
	public void FlyToPos(Transform targetPosition, Action onComplete, float time = 3f)
	{
	}

	public void Shrink()
	{
	}

	public void Retract()
	{
	}

	/// <summary>
	/// Zero scale, so a fully shrunk bird is not visible.
	/// </summary>
	private static readonly Vector3 SHRINK_SIZE = Vector3.zero;

	[SerializeField]
	private Transform _startPosition;

	[SerializeField]
	private Transform _endPosition;

	/// <summary>
	/// Scale and move tweens are held separately, so each can be stopped on its own.
	/// </summary>
	private Tween _scaleTween;

	private Tween _moveTween;
}
