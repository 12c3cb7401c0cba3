using System;
using System.Collections.Generic;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Popup_Attendance : HomePopup
{
	private void Start()
	{
	}

	public override void Show()
	{
	}

	public void Hide()
	{
	}

	private void ShowAppearAnimation()
	{
	}

	private void ShowHideAnimation(Action onComplete)
	{
	}

	private void ShowSubstitutePopup()
	{
	}

	/// <summary>
	/// onComplete is optional and may be null when the caller does not need to be notified.
	/// </summary>
	private void HideSubstitutePopup(Action onComplete = null)
	{
	}

	/// <summary>
	/// playAnimation defaults to false, so callers that omit it get no animation.
	/// </summary>
	public void SetCurrentDay(int day, bool playAnimation = false)
	{
	}

	public void OnClickGetReward()
	{
	}

	public void OnClickGetSubstituteReward()
	{
	}

	private void OnGetRewardResult(CheckAttendanceResult result, int attendDay)
	{
	}

	/// <summary>
	/// Static, so the flag is shared by every instance, and the private setter means only this
	/// class can change it.
	/// </summary>
	public static bool ShowOnce { get; private set; }

	public UnityEvent onClose;

	[SerializeField]
	private List<AttendancePopupItem> _items;

	[SerializeField]
	private UIItem_Costume _costumItem;

	[SerializeField]
	private RectTransform _bodyRectTransform;

	[SerializeField]
	private RectTransform _buttonRectTransform;

	[SerializeField]
	private Text _comeNextTimeText;

	[SerializeField]
	private GameObject _rewardButtonObject;

	[SerializeField]
	private RectTransform _substitutePopupRectTransform;

	[SerializeField]
	private SystemMessage _systemMessage;

	[SerializeField]
	private RectTransform _broRectTrasnform;

	[SerializeField]
	private TalkBox _catTalkBox;

	[SerializeField]
	private Text _substitubeRewardPopupText;

	private bool _outNow;

	/// <summary>
	/// Readonly, so it can only be assigned in a field initializer or constructor, never at
	/// runtime.
	/// </summary>
	private readonly Vector2 BRO_INIT_ANCHORED_POSITION;
}
