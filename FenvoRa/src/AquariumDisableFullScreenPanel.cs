/*
 * Leaves full screen on a double touch. A touch within 1.3 seconds of the previous one hides this
 * panel and raises onDisableFullScreenClicked, and a slower touch shows a notice panel instead.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AquariumDisableFullScreenPanel : MonoBehaviour
{
	public Action onDisableFullScreenClicked;

	[SerializeField]
	private Button _button;

	[SerializeField]
	private AquariumCenterTextNoticePanel _noticePanel;

	private const float DOUBLE_TOUCH_TERM = 1.3f;

	private float lastTouchTime;

	private void Start()
	{
		_button.onClick.AddListener(OnTouch);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	private void OnTouch()
	{
		if (Time.time - lastTouchTime < DOUBLE_TOUCH_TERM)
		{
			OnDoubleTouch();
		}
		else
		{
			OnSingleTouch();
		}
		// The time is stored after both branches, and because it starts at 0, a first touch within
		// 1.3 seconds of game start counts as double.
		lastTouchTime = Time.time;
	}

	/// <summary>
	/// One touch tells to touch again.
	/// </summary>
	private void OnSingleTouch()
	{
		_noticePanel.Show();
	}

	private void OnDoubleTouch()
	{
		gameObject.SetActive(false);
		onDisableFullScreenClicked?.Invoke();
	}
}
