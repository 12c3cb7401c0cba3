/*
 * Shows the daily attendance card on the home screen and dims it when no reward is waiting. It
 * refreshes without animation at start and with animation each time the attendance popup closes.
 * It fades itself out once attendance reaches its end.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class HomeAttendanceButton : MonoBehaviour
{
	private void Start()
	{
		_attendancePopup.onClose.AddListener(() => UpdateButton(true));
		UpdateButton(false);
	}

	/// <summary>
	/// One stamp per day claimed; the button is on while a reward is waiting and goes away once
	/// every day is claimed.
	/// </summary>
	private void UpdateButton(bool animation)
	{
		int day = UserAttendanceData.GetCurrentDay();
		for (int i = 0; i < _stampObjects.Count; i++)
		{
			// Example: on day 3, stamps 0 to 2 are on. After the popup closes, stamp 2 pops in
			// with a scale tween if it was still hidden, instead of simply appearing.
			if (animation && i == day - 1 && !_stampObjects[i].activeSelf)
				StampAnimation(_stampObjects[i], _stampObjects[i].transform.parent as RectTransform, STAMP_INIT_SCALE);
			else
				_stampObjects[i].SetActive(i < day);
		}

		_buttonEnable = UserAttendanceData.CanGetReward();
		_topCanvasGroup.alpha = _buttonEnable ? 1f : 0.5f;

		// At start the fade begins at once; after the popup closes it waits a second so the new
		// stamp is seen first.
		if (UserAttendanceData.ReachedMax())
			DisappearAnimation(animation ? 1f : 0f);
	}

	private void DisappearAnimation(float delay)
	{
		_topCanvasGroup.DOFade(0f, 0.3f).SetDelay(delay).OnComplete(() => gameObject.SetActive(false));
	}

	private static void StampAnimation(GameObject stampObject, RectTransform parentRectTranform, Vector3 stampInitscale, Action onComplete = null)
	{
		if (parentRectTranform != null)
			stampObject.transform.SetParent(parentRectTranform, false);
		stampObject.transform.localScale = stampInitscale;
		stampObject.SetActive(true);
		stampObject.transform.DOScale(1f, 0.3f).OnComplete(() =>
		{
			if (onComplete != null)
				onComplete();
		});
	}

	public void OnClickButton()
	{
		_attendancePopup.Show();
	}

	[SerializeField]
	private List<GameObject> _stampObjects;

	[SerializeField]
	private Popup_Attendance _attendancePopup;

	[SerializeField]
	private CanvasGroup _topCanvasGroup;

	private readonly Vector3 STAMP_INIT_SCALE;

	private bool _buttonEnable;
}
