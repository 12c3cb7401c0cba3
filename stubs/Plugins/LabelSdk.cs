// Stand-in for the Label ad-mediation SDK the developer test beds use: each ad place is its own rewarded ad unit, loaded,
// answered for and shown through the AppLovin MAX stand-in (MaxSdk), the same ad stand-in AdWrapper uses.
using System;

public static class LabelSdk
{
    public class AdResult
    {
        public bool WatchCompleted;

        public override string ToString() { return "WatchCompleted " + WatchCompleted; }
    }

    static string Unit(Enum place) { return "label-" + place; }

    // Connecting starts the mediation and opens its test suite (the mediation debugger).
    public static void ConnectSdk()
    {
        MaxSdk.InitializeSdk();
        MaxSdk.ShowMediationDebugger();
    }

    // As the SDK does, asking for a place whose ad is not ready starts loading it.
    public static bool IsAdAvailable(Enum place)
    {
        if (MaxSdk.IsRewardedAdReady(Unit(place)))
            return true;
        MaxSdk.LoadRewardedAd(Unit(place));
        return false;
    }

    // Loads the place's ad first when none is ready; the result tells whether it was watched to the end.
    public static void ShowPlaceAd(Enum place, Action<AdResult> callback)
    {
        string unit = Unit(place);
        if (!MaxSdk.IsRewardedAdReady(unit))
        {
            Action<string, MaxSdkBase.AdInfo> loaded = null;
            loaded = (id, info) =>
            {
                if (id != unit) return;
                MaxSdkCallbacks.Rewarded.OnAdLoadedEvent -= loaded;
                ShowPlaceAd(place, callback);
            };
            MaxSdkCallbacks.Rewarded.OnAdLoadedEvent += loaded;
            MaxSdk.LoadRewardedAd(unit);
            return;
        }
        AdResult result = new AdResult();
        Action<string, MaxSdkBase.Reward, MaxSdkBase.AdInfo> rewarded = (id, reward, info) => result.WatchCompleted |= id == unit;
        Action<string, MaxSdkBase.AdInfo> hidden = null;
        Action<string, MaxSdkBase.ErrorInfo, MaxSdkBase.AdInfo> failed = null;
        Action<string> done = id =>
        {
            if (id != unit) return;
            MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent -= rewarded;
            MaxSdkCallbacks.Rewarded.OnAdHiddenEvent -= hidden;
            MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent -= failed;
            callback?.Invoke(result);
        };
        hidden = (id, info) => done(id);
        failed = (id, error, info) => done(id);
        MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += rewarded;
        MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += hidden;
        MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent += failed;
        MaxSdk.ShowRewardedAd(unit, place.ToString());
    }
}
