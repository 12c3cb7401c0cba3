/*
 * Shows the home ad button in one of three states: the bird offering an ad, an idle bird with a
 * countdown, or everything hidden. Init and the ad result choose the state from
 * AdWatchTimeContainer's daily allowance and remaining wait. A click shows the ad through
 * HomeGearAdShower.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HomeAdUi : MonoBehaviour
{
	public void Init()
	{
		SetAmountText();
		SetLeftWatchCountText();

		// The daily allowance is checked before the wait, so a used-up day hides everything even
		// while a wait still runs.
		if (!AdWatchTimeContainer.CanWatchAd(E.AdPlace.Home))
			SetAsCantGetAd();
		else if (AdWatchTimeContainer.GetLeftTime(E.AdPlace.Home) > System.TimeSpan.Zero)
			SetAsWait();
		else
			SetAsCanGetAd();
	}

	public void SetAmountText()
	{
		// Refreshed only while ads remain, so after the last ad the text keeps its previous value.
		if (AdWatchTimeContainer.CanWatchAd(E.AdPlace.Home))
			_rewardAmountText.text = AdConstants.GetHomeAdReward().ToCurrency();
	}

	public void SetLeftWatchCountText()
	{
		int max = AdConstants.GetMaxWatchCount(E.AdPlace.Home);
		// Shows remaining over max; for example, max 5 with 2 watched today gives "3/5".
		_leftAmountText.text = string.Format("{0}/{1}", max - AdWatchTimeContainer.GetTodayWatchCount(E.AdPlace.Home), max);
	}

	public void Hide()
	{
		if (_updateTimeRoutine != null)
			StopCoroutine(_updateTimeRoutine);
		_adBird.Retract();
		_adTalkBoxObject.SetActive(false);
		_idleBirdObject.SetActive(false);
		_idleBirdLeftTimeHudObject.SetActive(false);
	}

	public void OnButtonDown()
	{
		transform.DOScale(0.9f, 0.1f);
	}

	public void OnButtonUp()
	{
		transform.DOScale(1f, 0.1f);
	}

	/// <summary>
	/// The bird's ad: refused once the day's ads are used up or while the wait after the last one
	/// runs; a watched ad pays the gear.
	/// </summary>
	public void OnButtonClick()
	{
		if (!AdWatchTimeContainer.CanWatchAd(E.AdPlace.Home) || AdWatchTimeContainer.GetLeftTime(E.AdPlace.Home) > System.TimeSpan.Zero)
		{
			OnFailToGetReward();
			return;
		}

		// Read before ShowAd, like HomeGearAdShower, which reads the reward before OnAdWatched
		// records the watch, so the shown gain matches the amount added.
		int reward = AdConstants.GetHomeAdReward();
		HomeGearAdShower.ShowAd(result =>
		{
			if (result)
			{
				_resourceGain.Set(reward, transform.position, E.ResourceType.Gear);
				OnGetReward();
			}
			else
				OnFailToGetReward();
		});
	}

	private void OnGetReward()
	{
		SetAmountText();
		SetLeftWatchCountText();
		if (AdWatchTimeContainer.CanWatchAd(E.AdPlace.Home))
			SetAsWait();
		else
			SetAsCantGetAd();
	}

	private void OnFailToGetReward()
	{
		SetLeftWatchCountText();
		if (!AdWatchTimeContainer.CanWatchAd(E.AdPlace.Home))
			SetAsCantGetAd();
	}

	private void SetAsCanGetAd()
	{
		_adBird.FlyIn();
		_adTalkBoxObject.SetActive(true);
		_idleBirdObject.SetActive(false);
		_idleBirdLeftTimeHudObject.SetActive(false);
	}

	private void ShowLeftTime()
	{
		System.TimeSpan left = AdWatchTimeContainer.GetLeftTime(E.AdPlace.Home);
		// Minutes are total and don't wrap at an hour: 75 minutes 4 seconds shows "75:04".
		_idleBirdLeftTimeText.text = string.Format("{0:00}:{1:00}", (int)left.TotalMinutes, left.Seconds);
	}

	private void SetAsWait()
	{
		_adBird.FlyOutToStartPos();
		_adTalkBoxObject.SetActive(false);
		_idleBirdObject.SetActive(true);
		_idleBirdLeftTimeHudObject.SetActive(true);

		// Stops any running countdown first, so two coroutines never write the text together.
		if (_updateTimeRoutine != null)
			StopCoroutine(_updateTimeRoutine);
		_updateTimeRoutine = StartCoroutine(SetLeftTimeRoutine());
	}

	private void SetAsCantGetAd()
	{
		Hide();
	}

	/// <summary>
	/// Counts the wait down each second; once it is over the bird comes for the next ad.
	/// </summary>
	private IEnumerator SetLeftTimeRoutine()
	{
		while (AdWatchTimeContainer.GetLeftTime(E.AdPlace.Home) > System.TimeSpan.Zero)
		{
			ShowLeftTime();
			yield return new WaitForSeconds(1f);
		}
		// Cleared before SetAsCanGetAd, so a later Hide or SetAsWait won't try to stop a finished
		// coroutine.
		_updateTimeRoutine = null;
		SetAsCanGetAd();
	}

	[SerializeField]
	private HomeAdBird _adBird;

	[SerializeField]
	private GameObject _adTalkBoxObject;

	[SerializeField]
	private GameObject _idleBirdObject;

	[SerializeField]
	private GameObject _idleBirdLeftTimeHudObject;

	[SerializeField]
	private Text _idleBirdLeftTimeText;

	[SerializeField]
	private Text _rewardAmountText;

	[SerializeField]
	private Text _leftAmountText;

	[SerializeField]
	private ResourceGain _resourceGain;

	private Coroutine _updateTimeRoutine;
}
