/*
 * Fades the main canvas group's alpha over three seconds by default. FadeIn starts from
 * transparent and sets the camera's controlBlock. FadeOut runs onComplete when the fade ends, so
 * onComplete must not be null.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class AquariumMoveSequencer : MonoBehaviour
{
	[SerializeField]
	private float _animTime;

	[SerializeField]
	private float _panDownAmount;

	[SerializeField]
	private AquariumSoundPlayer _soundPlayer;

	[SerializeField]
	private AquariumStartDistortPanel _distortPanel;

	[SerializeField]
	private AquariumCamera _camera;

	[SerializeField]
	private CanvasGroup _mainCanvasGroup;

	public void FadeIn(float animTime = 3f)
	{
		_mainCanvasGroup.alpha = 0f;
		Singleton<AquariumCamera>.Instance.controlBlock = true;
		_mainCanvasGroup.DOFade(1f, animTime);
	}

	public void FadeOut(Action onComplete, float animTime = 3f)
	{
		_mainCanvasGroup.DOFade(0f, animTime).OnComplete(delegate
		{
			onComplete();
		});
	}
}
