using System;
using DG.Tweening;
using UnityEngine;

public class FlyIn : MonoBehaviour
{
	public void PlayFlyOutSequence(Action onComplete)
	{
		// Drops 2000 units below its current local y over 0.3 s, then calls onComplete.
		transform.DOLocalMoveY(transform.localPosition.y - 2000f, 0.3f).OnComplete(() => onComplete());
	}
}
