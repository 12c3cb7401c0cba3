/*
 * Controls a creature's head on the home screen. Show enables it at a random spot and grows it in,
 * and enabling or disabling it toggles its touch button. Touch down squashes it with a touch
 * sprite, and touch up springs it back.
 */
using System.Collections.Generic;
using DG.Tweening;
using SRDebugger.Services;
using UnityEngine;

public class HomeLeviathan : MonoBehaviour
{
	public void Show()
	{
	    // Grows in at one of its spots.
	    gameObject.SetActive(true);
	    // Random.Range with integer bounds excludes the maximum, so any spot can be picked; with
	    // no spots the head stays where it is.
	    if (_initPositionTransforms.Count > 0)
	    	_headTransform.position = _initPositionTransforms[Random.Range(0, _initPositionTransforms.Count)].position;
	    _headTransform.localScale = SHRINK_SIZE;
	    _headTransform.DOScale(Vector3.one, 0.5f);
	}

	private void OnEnable()
	{
	    _buttonObject.SetActive(true);
	    _headSpriteRenderer.sprite = _headIdleSprite;
	}

	private void OnDisable()
	{
	    _headTransform.DOKill();
	    _buttonObject.SetActive(false);
	}

	public void OnTouchDown()
	{
	    _headSpriteRenderer.sprite = _headTouchSprite;
	    // Running tweens are killed first, so the grow-in or release tween doesn't fight the
	    // squash.
	    _headTransform.DOKill();
	    _headTransform.DOScale(new Vector3(1.1f, 0.9f, 1f), 0.1f);
	}

	public void OnTouchUp()
	{
	    _headSpriteRenderer.sprite = _headIdleSprite;
	    _headTransform.DOKill();
	    _headTransform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack);
	}

	[SerializeField]
	private List<Transform> _initPositionTransforms;

	[SerializeField]
	private Transform _headTransform;

	[SerializeField]
	private SpriteRenderer _headSpriteRenderer;

	[Space]
	[SerializeField]
	private Sprite _headIdleSprite;

	[SerializeField]
	private Sprite _headTouchSprite;

	[SerializeField]
	private GameObject _buttonObject;

	private static readonly Vector3 SHRINK_SIZE;
}
