// Stand-in for the AppsFlyer SDK (attribution service is not here): events are logged; receipt validation
// cannot reach the service, so the listener hears a failure at the end of the frame, as when offline.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

namespace AppsFlyerSDK
{
    public static class AppsFlyer
    {
        public static void sendEvent(string eventName, Dictionary<string, string> eventValues)
        {
            Debug.Log("[appsflyer] sendEvent " + eventName + Format(eventValues));
        }

        public static void validateAndSendInAppPurchase(string publicKey, string signature, string price, string currency,
            Dictionary<string, string> additionalParameters, AppsFlyerPurchaseEventRequestValidationResultListener listener)
        {
            Debug.Log("[appsflyer] validateAndSendInAppPurchase price=" + price + " currency=" + currency + Format(additionalParameters));
            if (listener != null)
            {
                PluginCallbacks.Post(() => listener.RaiseFailure("validation service unreachable"));
            }
        }

        private static string Format(Dictionary<string, string> values)
        {
            if (values == null || values.Count == 0) return "";
            return " " + string.Join(" ", values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    // The result listener the game hands to validateAndSendInAppPurchase.
    public class AppsFlyerPurchaseEventRequestValidationResultListener
    {
        public event Action<string> onSuccess;
        public event Action<string> onFailure;

        internal void RaiseFailure(string error)
        {
            if (onFailure != null) onFailure(error);
        }
    }
}
