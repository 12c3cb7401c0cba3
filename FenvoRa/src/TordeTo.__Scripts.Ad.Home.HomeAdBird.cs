/*
 * Moves and scales a bird with DOTween between two serialized transforms; each call kills the
 * previous tween of its kind, so at most one move and one scale run at once.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class HomeAdBird : MonoBehaviour
{
	public void FlyIn()
	{
		// Kills a pending shrink and restores full scale, so a bird that Retract shrank comes back
		// at normal size.
		_scaleTween?.Kill();
		transform.localScale = Vector3.one;
		gameObject.SetActive(true);
		FlyToPos(_endPosition, null);
	}

	public void FlyOutToStartPos()
	{
		FlyToPos(_startPosition, null);
	}

	public void FlyToPos(Transform targetPosition, Action onComplete, float time = 3f)
	{
		_moveTween?.Kill();
		_moveTween = transform.DOMove(targetPosition.position, time).OnComplete(() => onComplete?.Invoke());
	}

	public void Shrink()
	{
		_scaleTween?.Kill();
		_scaleTween = transform.DOScale(SHRINK_SIZE, 0.3f);
	}

	/// <summary>
	/// Back to the start, shrinking away on the way.
	/// </summary>
	public void Retract()
	{
		FlyToPos(_startPosition, null, 1f);
		Shrink();
	}

	private static readonly Vector3 SHRINK_SIZE = Vector3.zero;

	[SerializeField]
	private Transform _startPosition;

	[SerializeField]
	private Transform _endPosition;

	private Tween _scaleTween;

	private Tween _moveTween;
}
