using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StageSelectAdButton : MonoBehaviour
{
	private void Start()
	{
	}

	public void SetOnClick(Action action)
	{
	}

	public void SetToEnd()
	{
	}

	public void SetEnable(bool value)
	{
	}

	/// <summary>
	/// Takes a relative TimeSpan, while the countdown state kept below is an absolute DateTime in
	/// _targetTime.
	/// </summary>
	public void SetWaitTime(TimeSpan leftTime)
	{
	}

	private void OnClick()
	{
	}

	private IEnumerator LeftTimeRoutine()
	{
		return null;
	}

	/// <summary>
	/// These private fields are serialized so they can be assigned in the Inspector.
	/// </summary>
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
