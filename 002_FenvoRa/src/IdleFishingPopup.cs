using System.Collections;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class IdleFishingPopup : HomePopup
{
	/// <summary>
	/// Only this popup can set this; other code can read it but not change it.
	/// </summary>
	public bool isAccept { get; private set; }

	private void Start()
	{
	}

	/// <summary>
	/// Both values are stored so the reward can be computed later rather than passed in again.
	/// </summary>
	public void SetFishingCount(int count, int averageRewardPerFish)
	{
	}

	public override void Show()
	{
	}

	/// <summary>
	/// Held in restReward so a running instance can be found and stopped.
	/// </summary>
	private IEnumerator CoRestReward()
	{
		return null;
	}

	public void OnClick_IdleFishingAccept()
	{
	}

	public void OnClick_IdleFishingShowAD()
	{
	}

	/// <summary>
	/// The ad service reports back here; isSuccess tells whether the ad finished.
	/// </summary>
	public void IdleFishingShowAdCallback(bool isSuccess)
	{
	}

	[SerializeField]
	private GameObject idleFishingPanel;

	[SerializeField]
	private RectTransform idleFishingContentImageGroup;

	[SerializeField]
	private Text idleFishingText;

	[SerializeField]
	private Text idleFishingRewardText;

	[SerializeField]
	private RectTransform idleFishingButtonGroup;

	[SerializeField]
	private RectTransform idleFishingButton_BackLight;

	[SerializeField]
	private UIButton_Buy idleFishingButton_ok;

	[SerializeField]
	private UIButton_Buy idleFishingButton_showad;

	private int bonusPrice;

	private int _fishingCount;

	private int _averageRewardPerFish;

	private Coroutine restReward;

	public bool IdleFishingResultAccepted()
	{
		return isAccept;
	}
}
