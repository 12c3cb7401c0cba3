/*
 * Wraps the AppLovin MAX SDK in one rewarded-video player that lives for the whole run.
 * InitOnRuntimeInitialize creates one hidden object that survives scene loads, subscribes it to
 * the MAX rewarded callbacks, starts the SDK and requests the first ad. ShowAd shows a loaded ad
 * and starts a coroutine that waits until the hidden or display-failed callback sets isEnd, then
 * hands the reward flag to the caller's callback. When an ad closes, fails to display or is not
 * ready on request, the next one is requested, and load failures are retried on a growing timer.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using Random = UnityEngine.Random;

public class AdWrapper : MonoBehaviour, IAdShower
{
   /// <summary>
   /// Null until InitOnRuntimeInitialize runs, so callers must not use it before then.
   /// </summary>
   public static AdWrapper Inst { get; private set; }

    public static void InitOnRuntimeInitialize()
    {
        // Repeat calls return here, so only one object exists and each SDK callback is subscribed
        // once.
        if (Inst != null)
        {
            return;
        }
        GameObject go = new GameObject(nameof(AdWrapper));
        // Surviving scene loads keeps the subscribed handlers bound and stops a scene change from
        // ending a running RewardProgress coroutine.
        DontDestroyOnLoad(go);
        Inst = go.AddComponent<AdWrapper>();
        Inst.Init();
    }

    private void Init()
    {
        // The cache must exist before ShowAd calls GetPlacement.
        placementDic = new Dictionary<E.AdPlace, string>();
        MaxSdkCallbacks.Rewarded.OnAdLoadedEvent += OnRewardedAdLoadedEvent;
        MaxSdkCallbacks.Rewarded.OnAdLoadFailedEvent += OnRewardedAdLoadFailedEvent;
        MaxSdkCallbacks.Rewarded.OnAdDisplayedEvent += OnRewardedAdDisplayedEvent;
        MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent += OnRewardedAdFailedToDisplayEvent;
        MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += OnRewardedAdHiddenEvent;
        MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += OnRewardedAdReceivedRewardEvent;
        MaxSdkCallbacks.Rewarded.OnAdRevenuePaidEvent += OnRewardedAdRevenuePaidEvent;
        // The key is set before the SDK starts, and the first load is requested right after.
        MaxSdk.SetSdkKey(SDK_KEY);
        MaxSdk.InitializeSdk();
        LoadRewardedAd();
    }

    private void LoadRewardedAd()
    {
        MaxSdk.LoadRewardedAd(AD_UNIT_ID);
    }

    private void OnDestroy()
    {
        // The same handlers are removed so the static SDK events stop calling into a destroyed
        // component.
        MaxSdkCallbacks.Rewarded.OnAdLoadedEvent -= OnRewardedAdLoadedEvent;
        MaxSdkCallbacks.Rewarded.OnAdLoadFailedEvent -= OnRewardedAdLoadFailedEvent;
        MaxSdkCallbacks.Rewarded.OnAdDisplayedEvent -= OnRewardedAdDisplayedEvent;
        MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent -= OnRewardedAdFailedToDisplayEvent;
        MaxSdkCallbacks.Rewarded.OnAdHiddenEvent -= OnRewardedAdHiddenEvent;
        MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent -= OnRewardedAdReceivedRewardEvent;
        MaxSdkCallbacks.Rewarded.OnAdRevenuePaidEvent -= OnRewardedAdRevenuePaidEvent;
    }

    private string GetPlacement(E.AdPlace place)
    {
        // Each place is turned into a string once and then reused; for example, ShopBonusItem
        // becomes the placement "ShopBonusItem".
        if (!placementDic.TryGetValue(place, out string placement))
        {
            placement = place.ToString();
            placementDic[place] = placement;
        }
        return placement;
    }

    private void OnRewardedAdLoadedEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        // A successful load resets the back-off, so the next failure waits 2 seconds again.
        retryAttempt = 0;
    }

    /// <summary>
    /// Retries with a growing wait: 2, 4, 8 ... up to 64 seconds.
    /// </summary>
    private void OnRewardedAdLoadFailedEvent(string adUnitId, MaxSdkBase.ErrorInfo errorInfo)
    {
        retryAttempt++;
        // Invoke calls LoadRewardedAd by name on this component after the delay; for example,
        // retryAttempt 3 gives 2^3 = 8 seconds, and retryAttempt 9 is still capped at 2^6.
        Invoke(nameof(LoadRewardedAd), Mathf.Pow(2, Mathf.Min(6, retryAttempt)));
    }

    private void OnRewardedAdDisplayedEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        videoState = E.RewardVideoState.None;
    }

    private void OnRewardedAdFailedToDisplayEvent(string adUnitId, MaxSdkBase.ErrorInfo errorInfo, MaxSdkBase.AdInfo adInfo)
    {
        videoState = E.RewardVideoState.Fail_NoAdsToShow;
        // Setting isEnd releases the waiting coroutine, and because isRewarded is still false the
        // caller receives false.
        isEnd = true;
        LoadRewardedAd();
    }

    private void OnRewardedAdHiddenEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        // Closing the ad ends the wait, and the next ad is requested so one is ready for the next
        // call.
        isClosed = true;
        isEnd = true;
        LoadRewardedAd();
    }

    private void OnRewardedAdReceivedRewardEvent(string adUnitId, MaxSdkBase.Reward reward, MaxSdkBase.AdInfo adInfo)
    {
        // RewardProgress passes this flag to the callback once isEnd is set.
        isRewarded = true;
        videoState = E.RewardVideoState.Success;
    }

    private void OnRewardedAdRevenuePaidEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        Debug.Log("[ad] revenue paid at " + adInfo.Placement);
    }
    
    private const string SDK_KEY = "YOUR_MAX_SDK_KEY";
    private const string AD_UNIT_ID = "YOUR_AD_UNIT_ID";
    private Dictionary<E.AdPlace, string> placementDic;

    private E.AdPlace currentPlace;
    private System.Action<bool> _onFinishCallBack;

    private E.RewardVideoState videoState;
    private bool isRewarded;
    private bool isClosed;
    private bool isEnd;
    
    /// <summary>
    /// Counts load failures since the last successful load.
    /// </summary>
    private int retryAttempt;

    /// <summary>
    /// Non-null while an ad is being shown; ShowAd uses it as its busy check.
    /// </summary>
    private Coroutine _rewardProgress;

    public bool AdAvailable()
    {
        return MaxSdk.IsRewardedAdReady(AD_UNIT_ID);
    }

    public void ShowAd(E.AdPlace place, System.Action<bool> callback = null, bool isForce = false)
    {
        // A call made while an ad is running returns here, and its callback is never invoked.
        if (_rewardProgress != null)
        {
            return;
        }
        currentPlace = place;
        // The callback is stored before the availability check so that the immediate failure and
        // the coroutine both report to the same caller.
        _onFinishCallBack = callback;
        if (!AdAvailable())
        {
            videoState = E.RewardVideoState.Fail_NoAdsToShow;
            _onFinishCallBack?.Invoke(false);
            LoadRewardedAd();
            return;
        }
        // The flags are reset before showing so that values left from the previous ad cannot end
        // the new wait at once or report an old reward.
        isRewarded = false;
        isClosed = false;
        isEnd = false;
        MaxSdk.ShowRewardedAd(AD_UNIT_ID, GetPlacement(place));
        _rewardProgress = StartCoroutine(RewardProgress(place));
    }

    /// <summary>
    /// Waits for the ad to end; the caller hears whether it was watched to the end.
    /// </summary>
    private IEnumerator RewardProgress(E.AdPlace place)
    {
        yield return new WaitUntil(() => isEnd);
        // The handle is cleared before the callback so that the callback can start another ShowAd.
        _rewardProgress = null;
        Debug.Log("[ad] " + place + (isRewarded ? " watched" : " not watched"));
        _onFinishCallBack?.Invoke(isRewarded);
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
