// Stand-in for AppLovin MAX (MaxSdk, MaxSdkBase payload types, MaxSdkCallbacks): the ad network is not here. A rewarded ad
// is ready at the end of the frame it was loaded in; a shown ad is reported as watched to the end (displayed, reward,
// hidden) at the end of that frame. The mediation debugger is only logged.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

public class MaxSdkBase
{
    public class AdInfo
    {
        public string AdUnitIdentifier { get; set; }
        public string NetworkName { get; set; }
        public string Placement { get; set; }
    }

    public class ErrorInfo
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }

    public class SdkConfiguration
    {
        public bool IsSuccessfullyInitialized;
    }

    public class Reward
    {
        public string Label;
        public int Amount;
    }
}

public class MaxSdk : MaxSdkBase
{
    static readonly HashSet<string> ready = new HashSet<string>();

    public static bool IsMediationDebuggerShown { get; private set; }

    static MaxSdk()
    {
        Engine.OnReset += Reset;
    }

    /// <summary>
    /// The key is ignored, and InitializeSdk always reports success, where the real SDK can fail to
    /// initialize.
    /// </summary>
    public static void SetSdkKey(string sdkKey) { }

    public static void InitializeSdk()
    {
        PluginCallbacks.Post(() => MaxSdkCallbacks.OnSdkInitializedEvent?.Invoke(new SdkConfiguration { IsSuccessfullyInitialized = true }));
    }

    public static void LoadRewardedAd(string adUnitId)
    {
        PluginCallbacks.Post(() =>
        {
            ready.Add(adUnitId);
            MaxSdkCallbacks.Rewarded.OnAdLoadedEvent?.Invoke(adUnitId, new AdInfo { AdUnitIdentifier = adUnitId, NetworkName = "stand-in" });
        });
    }

    public static bool IsRewardedAdReady(string adUnitId)
    {
        return ready.Contains(adUnitId);
    }

    public static void ShowRewardedAd(string adUnitId, string placement = null)
    {
        var info = new AdInfo { AdUnitIdentifier = adUnitId, NetworkName = "stand-in", Placement = placement };
        if (!ready.Remove(adUnitId))
        {
            PluginCallbacks.Post(() => MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent?.Invoke(adUnitId, new ErrorInfo { Code = -1, Message = "no ad loaded" }, info));
            return;
        }
        Debug.Log("[max] rewarded ad " + adUnitId + " shown at " + placement);
        PluginCallbacks.Post(() =>
        {
            MaxSdkCallbacks.Rewarded.OnAdDisplayedEvent?.Invoke(adUnitId, info);
            MaxSdkCallbacks.Rewarded.OnAdRevenuePaidEvent?.Invoke(adUnitId, info);
            // The reward is always labelled "reward" with amount 1 here, not the one set up for
            // the ad unit.
            MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent?.Invoke(adUnitId, new Reward { Label = "reward", Amount = 1 }, info);
            MaxSdkCallbacks.Rewarded.OnAdHiddenEvent?.Invoke(adUnitId, info);
        });
    }

    public static void ShowMediationDebugger()
    {
        IsMediationDebuggerShown = true;
        Debug.Log("[max] mediation debugger shown");
    }

    static void Reset()
    {
        ready.Clear();
        IsMediationDebuggerShown = false;
    }
}

public static class MaxSdkCallbacks
{
    public static Action<MaxSdkBase.SdkConfiguration> OnSdkInitializedEvent;

    public static class Rewarded
    {
        public static Action<string, MaxSdkBase.AdInfo> OnAdLoadedEvent;
        public static Action<string, MaxSdkBase.ErrorInfo> OnAdLoadFailedEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdDisplayedEvent;
        public static Action<string, MaxSdkBase.ErrorInfo, MaxSdkBase.AdInfo> OnAdDisplayFailedEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdHiddenEvent;
        public static Action<string, MaxSdkBase.Reward, MaxSdkBase.AdInfo> OnAdReceivedRewardEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdRevenuePaidEvent;
    }
}
