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
	}

	private void OnClickBgButton()
	{
	}

	public void SetTalkboxSize(Vector2 sizeDelta)
	{
	}

	public void SetArrowAnchoredPosition(Vector2 value)
	{
	}

	public void SetArrowRotation(float value)
	{
	}

	/// <summary>
	/// Returning the Sequence lets callers chain or wait on it. The defaults are a 3 duration and a
	/// yPos of -1.
	/// </summary>
	public Sequence Show(string text, float showDuration = 3f, float yPos = -1f)
	{
		return null;
	}

	internal void SetAnchoredPosition(Vector2 value)
	{
	}

	/// <summary>
	/// The force flag lets callers request a hide beyond the normal path.
	/// </summary>
	public Sequence Hide(bool force = false)
	{
		return null;
	}
}
