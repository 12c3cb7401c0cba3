/*
 * Drives an ad button: callers enable it, start a timed wait that shows an mm:ss countdown and
 * re-enables it at zero, or switch it off with SetToEnd. Clicks reach the SetOnClick action only
 * while the button is interactable. At most one countdown coroutine runs, tracked in
 * _leftTimeRoutine.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StageSelectAdButton : MonoBehaviour
{
	private void Start()
	{
		_button.onClick.AddListener(OnClick);
	}

	public void SetOnClick(Action action)
	{
		_onClick = action;
	}

	/// <summary>
	/// Today's ads are used up: the button stays off with no countdown.
	/// </summary>
	public void SetToEnd()
	{
		if (_leftTimeRoutine != null)
		{
			StopCoroutine(_leftTimeRoutine);
			_leftTimeRoutine = null;
		}
		SetEnable(false);
		_waitGroupObject.SetActive(false);
	}

	public void SetEnable(bool value)
	{
		_button.interactable = value;
		// A disabled button shows at half opacity. Enabling also hides the wait group, but
		// disabling leaves it as the caller set it.
		_buttonCanvasGroup.alpha = value ? 1f : 0.5f;
		if (value)
		{
			_waitGroupObject.SetActive(false);
		}
	}

	public void SetWaitTime(TimeSpan leftTime)
	{
		_targetTime = DateTime.Now + leftTime;
		SetEnable(false);
		_waitGroupObject.SetActive(true);
		if (_leftTimeRoutine != null)
		{
			StopCoroutine(_leftTimeRoutine);
		}
		_leftTimeRoutine = StartCoroutine(LeftTimeRoutine());
	}

	private void OnClick()
	{
		if (!_button.interactable)
		{
			return;
		}
		_onClick?.Invoke();
	}

	/// <summary>
	/// Counts down to _targetTime once a second, then turns the button back on.
	/// </summary>
	private IEnumerator LeftTimeRoutine()
	{
		while (true)
		{
			TimeSpan left = _targetTime - DateTime.Now;
			if (left <= TimeSpan.Zero)
			{
				_leftTimeRoutine = null;
				SetEnable(true);
				yield break;
			}
			// Total minutes are kept past an hour, so 75 minutes 5 seconds shows 75:05.
			_leftTimeText.text = string.Format("{0:00}:{1:00}", (int)left.TotalMinutes, left.Seconds);
			// A realtime wait keeps the countdown ticking even when Time.timeScale is zero.
			yield return new WaitForSecondsRealtime(1f);
		}
	}

	[SerializeField]
	private GameObject _waitGroupObject;

	[SerializeField]
	private CanvasGroup _buttonCanvasGroup;

	[SerializeField]
	private Text _leftTimeText;

	[SerializeField]
	private Button _button;

	private Action _onClick;

	private DateTime _targetTime;

	private Coroutine _leftTimeRoutine;
}
