using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Home-screen rewarded-ad bird. It shows the reward amount, the views left, and a cooldown timer
/// while waiting.
/// </summary>
public class HomeAdUi : MonoBehaviour
{
	public void Init()
	{
	}

	public void SetAmountText()
	{
	}

	public void SetLeftWatchCountText()
	{
	}

	public void Hide()
	{
	}

	public void OnButtonDown()
	{
	}

	public void OnButtonUp()
	{
	}

	public void OnButtonClick()
	{
	}

	private void OnGetReward()
	{
	}

	private void OnFailToGetReward()
	{
	}

	private void SetAsCanGetAd()
	{
	}

	private void ShowLeftTime()
	{
	}

	private void SetAsWait()
	{
	}

	private void SetAsCantGetAd()
	{
	}

	private IEnumerator SetLeftTimeRoutine()
	{
		IEnumerator result;
		result = null;
		return result;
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

	/// <summary>
	/// Keeps a reference to the running countdown coroutine so it can be stopped.
	/// </summary>
	private Coroutine _updateTimeRoutine;
}
