/*
 * Offers the coins caught while idle, either as they are or doubled after a rewarded ad.
 * SetFishingCount must run before Show, because Show fills the texts and prices from those counts
 * and pops the content in. Accepting pays out, saves the money and the last fishing time, restarts
 * idle fishing and hides the popup.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class IdleFishingPopup : HomePopup
{
	public bool isAccept { get; private set; }

	private void Start()
	{
		// If Show ran before Start, ShownNow keeps the panel visible; otherwise the panel starts
		// hidden.
		idleFishingPanel.SetActive(ShownNow);
	}

	/// <summary>
	/// Example: 10 fish at 50 each give 500 through OK and 1000 through the ad.
	/// </summary>
	public void SetFishingCount(int count, int averageRewardPerFish)
	{
		_fishingCount = count;
		_averageRewardPerFish = averageRewardPerFish;
		// Watching the ad doubles the catch's worth.
		bonusPrice = count * averageRewardPerFish * 2;
	}

	public override void Show()
	{
		base.Show();
		isAccept = false;
		gameObject.SetActive(true);
		idleFishingPanel.SetActive(true);
		idleFishingText.text = string.Format("{0} fish", _fishingCount);
		idleFishingRewardText.text = (_fishingCount * _averageRewardPerFish).ToCurrency();
		idleFishingButton_ok.SetPrice(_fishingCount * _averageRewardPerFish);
		// The second argument tells the ad button whether an ad can be shown right now.
		idleFishingButton_showad.SetPrice(bonusPrice, AdWrapper.Inst.AdAvailable());

		// A repeated Show stops the previous pop-in coroutine before it starts a new one.
		if (restReward != null)
			StopCoroutine(restReward);
		restReward = StartCoroutine(CoRestReward());
	}

	private IEnumerator CoRestReward()
	{
		idleFishingContentImageGroup.localScale = Vector3.zero;
		idleFishingContentImageGroup.DOScale(1f, 0.3f);
		yield return new WaitForSeconds(0.3f);
		restReward = null;
	}

	public void OnClick_IdleFishingAccept()
	{
		Accept(_fishingCount * _averageRewardPerFish);
	}

	public void OnClick_IdleFishingShowAD()
	{
		AdWrapper.Inst.ShowAd(E.AdPlace.AutoFishing, IdleFishingShowAdCallback);
	}

	public void IdleFishingShowAdCallback(bool isSuccess)
	{
		// A failed ad pays nothing and leaves the popup open.
		if (isSuccess)
			Accept(bonusPrice);
	}

	/// <summary>
	/// The catch is paid into the saved money, the cat's fishing starts counting again and the
	/// popup closes.
	/// </summary>
	private void Accept(int reward)
	{
		// The flag is reset only by Show, so a second click or a late ad callback can't pay twice.
		if (isAccept)
			return;
		isAccept = true;
		Global.money += reward;
		DBManager.SetMoney(Global.money);
		Global.SaveServerData();
		UIManager_Home.instance.SetResourceGain(reward, idleFishingRewardText.transform.position, E.ResourceType.Coin);
		// The round-trip "o" format keeps the full date, time and offset.
		MyUtill.SaveObject.user.LastFishingTime = System.DateTime.Now.ToString("o");
		MyUtill.SaveObject.UserSave();
		UIManager_Home.instance.character.RestartIdleFishing();
		idleFishingPanel.SetActive(false);
		gameObject.SetActive(false);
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
