/*
 * Forwards clicks from seven buttons to public Action fields, slides the panel vertically between
 * two fixed anchored Y positions with 0.2-second tweens, fades or sets its CanvasGroup alpha, and
 * shows a zoom factor as a percentage. The listeners are added once in Awake, but each lambda
 * reads its Action field only when the click happens. Callers can therefore assign or replace
 * actions at any time, and an unassigned action is simply skipped.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AquariumDecoEditPanel : MonoBehaviour
{
	public Action onMirrorClicked;

	public Action onMoveToForwardClicked;

	public Action onMoveToBackwardClicked;

	public Action onConfirmClicked;

	public Action onOutClicked;

	public Action onZoomOutClicked;

	public Action onZoomInClicked;

	[SerializeField]
	private Button _mirrorButton;

	[SerializeField]
	private Button _moveToForwardButton;

	[SerializeField]
	private Button _moveToBackwardButton;

	[SerializeField]
	private Button _confirmButton;

	[SerializeField]
	private Button _outButton;

	[SerializeField]
	private Button _zoomInButton;

	[SerializeField]
	private Button _zoomOutButton;

	[Space]
	[SerializeField]
	private Text _zoomText;

	[SerializeField]
	private AquariumPanelMover _panelMover;

	private RectTransform _rectTransform;

	private CanvasGroup _canvasGroup;

	private const float SHOW_Y_POS = 16.21f;

	private const float HIDE_Y_POS = -108.93f;

	private System.Collections.IEnumerator toggle;

	private void Awake()
	{
		_rectTransform = GetComponent<RectTransform>();
		_canvasGroup = gameObject.AddComponentIfMiss<CanvasGroup>();
		_mirrorButton.onClick.AddListener(() => onMirrorClicked?.Invoke());
		_moveToForwardButton.onClick.AddListener(() => onMoveToForwardClicked?.Invoke());
		_moveToBackwardButton.onClick.AddListener(() => onMoveToBackwardClicked?.Invoke());
		_confirmButton.onClick.AddListener(() => onConfirmClicked?.Invoke());
		_outButton.onClick.AddListener(() => onOutClicked?.Invoke());
		_zoomInButton.onClick.AddListener(() => onZoomInClicked?.Invoke());
		_zoomOutButton.onClick.AddListener(() => onZoomOutClicked?.Invoke());
	}

	public void Show()
	{
		gameObject.SetActive(true);
		// Stopping any running slide first means a Show during a Hide tween starts from the
		// current position instead of competing with the older tween.
		_rectTransform.DOKill();
		_rectTransform.DOAnchorPosY(SHOW_Y_POS, 0.2f);
	}

	/// <summary>
	/// This only slides the panel down, and unlike Show it leaves the GameObject active.
	/// </summary>
	public void Hide()
	{
		_rectTransform.DOKill();
		_rectTransform.DOAnchorPosY(HIDE_Y_POS, 0.2f);
	}

	public void LerpAlpha(float value)
	{
		_canvasGroup.DOKill();
		_canvasGroup.DOFade(value, 0.2f);
	}

	public void SetAlpha(float value)
	{
		// Killing the fade first stops a running LerpAlpha from overwriting the alpha set here.
		_canvasGroup.DOKill();
		_canvasGroup.alpha = value;
	}

	public void SetZoom(float value)
	{
		// For example, 1.25 becomes "125%" and 0.333 (33.3) rounds to "33%".
		_zoomText.text = Mathf.RoundToInt(value * 100f) + "%";
	}
}
