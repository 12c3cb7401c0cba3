using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using Random = UnityEngine.Random;

public class AdWrapper : MonoBehaviour, IAdShower
{
   public static AdWrapper Inst { get; private set; }

    public static void InitOnRuntimeInitialize()
    {

    }

    private void Init()
    {

    }

    private void LoadRewardedAd()
    {

    }

    private string GetPlacement(E.AdPlace place)
    {
        return null;
    }

    private void OnRewardedAdLoadedEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        
    }

    private void OnRewardedAdLoadFailedEvent(string adUnitId, MaxSdkBase.ErrorInfo errorInfo)
    {
        
    }

    private void OnRewardedAdDisplayedEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        
    }

    private void OnRewardedAdFailedToDisplayEvent(string adUnitId, MaxSdkBase.ErrorInfo errorInfo, MaxSdkBase.AdInfo adInfo)
    {
        
    }

    private void OnRewardedAdHiddenEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        
    }

    private void OnRewardedAdReceivedRewardEvent(string adUnitId, MaxSdkBase.Reward reward, MaxSdkBase.AdInfo adInfo)
    {
        
    }

    private void OnRewardedAdRevenuePaidEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        
    }
    
    private const string SDK_KEY = "YOUR_MAX_SDK_KEY";
    private const string AD_UNIT_ID = "YOUR_AD_UNIT_ID";
    /// <summary>
    /// Each ad place maps to one placement string, keyed by the same E.AdPlace that GetPlacement
    /// takes.
    /// </summary>
    private Dictionary<E.AdPlace, string> placementDic;

    private E.AdPlace currentPlace;
    /// <summary>
    /// The bool is the outcome handed to the caller. ShowAd allows a null callback, so anything
    /// that invokes it must tolerate null.
    /// </summary>
    private System.Action<bool> _onFinishCallBack;

    /// <summary>
    /// The rewarded, closed and ended flags below are kept separately from this state, so one video
    /// is tracked by all four together.
    /// </summary>
    private E.RewardVideoState videoState;
    private bool isRewarded;
    private bool isClosed;
    private bool isEnd;
    
    /// <summary>
    /// Counts consecutive load attempts for the rewarded ad unit.
    /// </summary>
    private int retryAttempt;

    /// <summary>
    /// Holds the running RewardProgress coroutine so a later call can stop it or see that one is
    /// already running.
    /// </summary>
    private Coroutine _rewardProgress;

    public bool AdAvailable()
    {
        return false;
    }

    /// <summary>
    /// The callback defaults to null and isForce to false, so a bare call with only a place is
    /// valid.
    /// </summary>
    public void ShowAd(E.AdPlace place, System.Action<bool> callback = null, bool isForce = false)
    {

    }

    private IEnumerator RewardProgress(E.AdPlace place)
    {
        yield return null;
    }

    /// <summary>
    /// Gets the next ad loaded after an item use, so one is ready when it is asked for.
    /// </summary>
    public void UpdateAdmobInter()
    {
        LoadRewardedAd();
    }

    // A rewarded video for the store's worm box.
    public void ShowVideoAd(System.Action<bool> callback)
    {
        ShowAd(E.AdPlace.ShopBonusItem, callback);
    }
}
