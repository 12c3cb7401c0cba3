using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AquariumGullTalkBox : MonoBehaviour
{
	[SerializeField]
	private RectTransform _gullRectTransform;

	[SerializeField]
	private GameObject _talkBoxGameObject;

	[SerializeField]
	private Animator _talkBoxAnimator;

	[SerializeField]
	private RectTransform _talkBoxRectTransform;

	[SerializeField]
	private RectTransform _arrowRectTransform;

	[SerializeField]
	private Text _text;

	[SerializeField]
	private Button _bgButton;

	/// <summary>
	/// The bird moves between these two vertical positions, both set in the Inspector.
	/// </summary>
	[SerializeField]
	private float gullNotShowYPos;

	[SerializeField]
	private float gullShowYPos;

	[SerializeField]
	private bool _hideOnTouch;

	/// <summary>
	/// Showing and tweening use separate sequences, so each can be held and stopped independently.
	/// </summary>
	private Sequence _showSequence;

	private Sequence _tweenSequence;

	private bool _hidingNow;

	private void Start()
	{
		_bgButton.onClick.AddListener(OnClickBgButton);
		if (_showSequence == null)
		{
			_gullRectTransform.anchoredPosition = new Vector2(_gullRectTransform.anchoredPosition.x, gullNotShowYPos);
			_talkBoxGameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A touch on the screen behind the gull: tells the listener (the tutorial goes on) and hides the
	/// talk box when it hides on touch.
	/// </summary>
	public void OnClickBgButton()
	{
		if (_hideOnTouch)
		{
			Hide();
		}
		onClickBg?.Invoke();
	}

	public void SetTalkboxSize(Vector2 sizeDelta)
	{
		_talkBoxRectTransform.sizeDelta = sizeDelta;
	}

	public void SetArrowAnchoredPosition(Vector2 value)
	{
		_arrowRectTransform.anchoredPosition = value;
	}

	public void SetArrowRotation(float value)
	{
		_arrowRectTransform.localEulerAngles = new Vector3(0f, 0f, value);
	}

	/// <summary>
	/// Returning the Sequence lets callers chain or wait on it. The defaults are a 3 duration and a
	/// yPos of -1.
	/// </summary>
	public Sequence Show(string text, float showDuration = 3f, float yPos = -1f)
	{
		// The gull comes up (to yPos, or its show position when yPos is -1) with the text; a positive
		// showDuration hides it again after that time.
		_showSequence?.Kill();
		_tweenSequence?.Kill();
		_hidingNow = false;
		_text.text = text;
		_talkBoxGameObject.SetActive(true);
		_talkBoxAnimator.Play("Show");
		_showSequence = DOTween.Sequence().Append(_gullRectTransform.DOAnchorPosY(yPos < 0f ? gullShowYPos : yPos, 0.3f).SetEase(Ease.OutBack));
		if (showDuration > 0f)
		{
			_showSequence.AppendInterval(showDuration).AppendCallback(() => Hide());
		}
		return _showSequence;
	}

	internal void SetAnchoredPosition(Vector2 value)
	{
		_talkBoxRectTransform.anchoredPosition = value;
	}

	/// <summary>
	/// The force flag lets callers request a hide beyond the normal path.
	/// </summary>
	public Sequence Hide(bool force = false)
	{
		if (_hidingNow && !force)
		{
			return _tweenSequence;
		}
		_hidingNow = true;
		_showSequence?.Kill();
		_tweenSequence?.Kill();
		_tweenSequence = DOTween.Sequence().Append(_gullRectTransform.DOAnchorPosY(gullNotShowYPos, force ? 0f : 0.3f)).OnComplete(() =>
		{
			_talkBoxGameObject.SetActive(false);
			_hidingNow = false;
		});
		return _tweenSequence;
	}

	public System.Action onClickBg;
}
