// Stand-in for the analytics SDK FirebaseManager reports to: events and purchases are written to the log; its ad events are declared for the game to listen to.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class LogaEvent
{
    public static event Action<bool, string> returnInterstitialVideo;
    public static event Action<bool, string> returnRewardVideo;

    public static void NewEvent(string eventName, Dictionary<string, object> param)
    {
        string values = param == null ? "" : string.Join(", ", param.Select(p => p.Key + "=" + p.Value));
        Debug.Log("[analytics] " + eventName + " {" + values + "}");
    }

    public static void BuyProduct(string productName, string currency, double value)
    {
        Debug.Log("[analytics] BuyProduct " + productName + " " + value + " " + currency);
    }
}
