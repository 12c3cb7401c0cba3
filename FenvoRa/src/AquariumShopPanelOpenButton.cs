/*
 * Resizes the open button's root width with short DOTween tweens: narrow while the panel is open,
 * wider while folded. Hiding deactivates it instead.
 */
using DG.Tweening;
using UnityEngine;

public class AquariumShopPanelOpenButton : MonoBehaviour
{
	[SerializeField]
	private RectTransform _rootRectTransform;

	private const float ORIGIN_SIZEDLETA_X = 64f;

	private const float NOTCH_SIZEDELTA_X = 128f;

	private Tween _tween;

	public void Open()
	{
		gameObject.SetActive(true);
		SetToNormalMode();
	}

	public void Hide()
	{
		// Killing the running tween stops a resize from carrying on while the button is hidden.
		_tween?.Kill();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Folded, the button widens to the notch size so it stays easy to reach.
	/// </summary>
	public void Fold()
	{
		gameObject.SetActive(true);
		SetToNotchMode();
	}

	private void SetToNotchMode()
	{
		// Each mode change kills the previous tween, so two size tweens never run on the root at
		// once.
		_tween?.Kill();
		_tween = _rootRectTransform.DOSizeDelta(new Vector2(NOTCH_SIZEDELTA_X, _rootRectTransform.sizeDelta.y), 0.2f);
	}

	private void SetToNormalMode()
	{
		_tween?.Kill();
		_tween = _rootRectTransform.DOSizeDelta(new Vector2(ORIGIN_SIZEDLETA_X, _rootRectTransform.sizeDelta.y), 0.2f);
	}
}
