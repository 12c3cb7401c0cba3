/*
 * Shows the daily attendance rewards as a row of items and lets the player claim the next one.
 * Show marks the items from the stored day count, shows either the claim button or the hours left,
 * and scales the body in. A claim re-reads the attendance record, checks it, saves the new day
 * with the current time, gives the reward and routes the outcome to OnGetRewardResult. Hide scales
 * the body out and then raises onClose.
 */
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
		_substitutePopupRectTransform.gameObject.SetActive(false);
	}

	public override void Show()
	{
		base.Show();
		// Static, so other code can tell the popup has been shown in this run.
		ShowOnce = true;
		// Clears the guard so Hide works again after an earlier close.
		_outNow = false;
		gameObject.SetActive(true);
		SetCurrentDay(UserAttendanceData.GetCurrentDay());
		bool canGet = UserAttendanceData.CanGetReward();
		_rewardButtonObject.SetActive(canGet);
		_comeNextTimeText.gameObject.SetActive(!canGet);
		_comeNextTimeText.text = string.Format("{0}h", UserAttendanceData.GetNextHour());
		ShowAppearAnimation();
	}

	public void Hide()
	{
		// Without this guard, a second tap during the fade-out would run onClose twice.
		if (_outNow)
			return;
		_outNow = true;
		ShowHideAnimation(() =>
		{
			SetToCompletelyHide();
			onClose.Invoke();
		});
	}

	private void ShowAppearAnimation()
	{
		// Starts from zero scale so the 0.3 s tween grows the body to full size.
		_bodyRectTransform.localScale = Vector3.zero;
		_bodyRectTransform.DOScale(1f, 0.3f);
		_broRectTrasnform.anchoredPosition = BRO_INIT_ANCHORED_POSITION;
	}

	private void ShowHideAnimation(Action onComplete)
	{
		_bodyRectTransform.DOScale(0f, 0.2f).OnComplete(() => onComplete());
	}

	private void ShowSubstitutePopup()
	{
		_substitubeRewardPopupText.text = AttendanceReward.DAY_3_GEAR_REWARD.ToCurrency();
		_substitutePopupRectTransform.gameObject.SetActive(true);
	}

	private void HideSubstitutePopup(Action onComplete = null)
	{
		_substitutePopupRectTransform.gameObject.SetActive(false);
		if (onComplete != null)
			onComplete();
	}

	public void SetCurrentDay(int day, bool playAnimation = false)
	{
		// day is the count of claimed days: for day 2, items 0 and 1 are acquired (item 1 animates
		// when asked), item 2 is current and later items are not acquired.
		for (int i = 0; i < _items.Count; i++)
		{
			if (i < day)
				_items[i].Set(AttendancePopupItem.State.Acquired, playAnimation && i == day - 1);
			else if (i == day)
				_items[i].Set(AttendancePopupItem.State.Current);
			else
				_items[i].Set(AttendancePopupItem.State.NotAcquired);
		}
	}

	/// <summary>
	/// The next day's reward, once per day: refused while the next claim has not opened or all
	/// days are claimed.
	/// </summary>
	public void OnClickGetReward()
	{
		UserAttendanceData data = UserAttendanceData.GetLastAttendanceDate();
		// The next claim time is recomputed from the stored record before the check, so the check
		// uses fresh timing.
		data.nextGetTime = AttendanceChecker.GetNextTime(data);
		if (!AttendanceChecker.CanGetReward(data))
		{
			// Both refusals end in the default branch of OnGetRewardResult, which shows the hours
			// to wait.
			OnGetRewardResult(data.getDayReward >= AttendanceChecker.MAX_ATTENDANCE_DAY ? CheckAttendanceResult.MaxReached : CheckAttendanceResult.TimeNotPast, data.getDayReward);
			return;
		}

		// With 2 days already claimed, day 3 is saved with the current time and then rewarded.
		int day = data.getDayReward + 1;
		UserAttendanceData.SaveData(day, DateTime.Now);
		AttendanceReward.GiveReward(day);
		OnGetRewardResult(CheckAttendanceResult.Success, day);
	}

	public void OnClickGetSubstituteReward()
	{
		// Closes the substitute popup first, then the whole popup.
		HideSubstitutePopup(Hide);
	}

	private void OnGetRewardResult(CheckAttendanceResult result, int attendDay)
	{
		switch (result)
		{
			case CheckAttendanceResult.Success:
				FirebaseManager.LogAttendanceEvent(attendDay);
				SetCurrentDay(attendDay, true);
				_rewardButtonObject.SetActive(false);
				// Day 1 names the money reward; any other day names the gear reward.
				_systemMessage.ShowSystemMessage(string.Format("Day {0}: +{1}", attendDay, attendDay == 1 ? AttendanceReward.DAY_1_MONEY_REWARD.ToCurrency() : AttendanceReward.DAY_3_GEAR_REWARD.ToCurrency()));
				_catTalkBox.Show();
				break;
			case CheckAttendanceResult.ShouldSubstituteReward:
				ShowSubstitutePopup();
				break;
			default:
				_systemMessage.ShowSystemMessage(string.Format("Come back in {0}h", UserAttendanceData.GetNextHour()));
				break;
		}
	}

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

	private readonly Vector2 BRO_INIT_ANCHORED_POSITION;
}
