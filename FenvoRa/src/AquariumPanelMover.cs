/*
 * Slides a UI panel between its serialized show and hide anchored positions with DOTween. The
 * panel is activated before showing and deactivated once hidden. Show kills tweens on the rect
 * first, so a pending animated hide cannot finish and deactivate a panel that was just shown
 * again.
 */
using System;
using System.Runtime.InteropServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class AquariumPanelMover : MonoBehaviour
{
	[SerializeField]
	private Vector2 showPosition;

	[SerializeField]
	private Vector2 hidePosition;

	[SerializeField]
	private float animTime;

	private RectTransform _rectTransform;

	private void Awake()
	{
		_rectTransform = GetComponent<RectTransform>();
	}

	public void Show()
	{
		gameObject.SetActive(true);
		_rectTransform.DOKill();
		_rectTransform.DOAnchorPos(showPosition, animTime);
	}

	public void Hide([Optional] Action onComplete, bool animation = true)
	{
		if (animation)
		{
			_rectTransform.DOAnchorPos(hidePosition, animTime).OnComplete(delegate
			{
				gameObject.SetActive(false);
				if (onComplete != null)
				{
					onComplete();
				}
			});
		}
		else
		{
			// Skips the tween and jumps straight to the hide position, deactivating at once and
			// calling onComplete synchronously.
			_rectTransform.anchoredPosition = hidePosition;
			gameObject.SetActive(false);
			if (onComplete != null)
			{
				onComplete();
			}
		}
	}
}
