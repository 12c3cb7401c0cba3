/*
 * Shared Adjust tracking definitions: the funnel steps, the event kinds, a key/value event
 * parameter, a fixed table of product ids and their prices, and extension methods that map funnel
 * steps and events to event names and tokens.
 */
using System.Collections.Generic;
using UnityEngine;
using com.adjust.sdk;

public static class AdjustUtil
{
    public enum Funnel
    {
        FirstStart,
        TutorialComplete,
        GameDay,
    }

    public enum Event
    {
        /// <summary>
        /// The explicit numbers keep each event's integer value fixed even if the members are
        /// reordered.
        /// </summary>
        IAPurchase = 0,
        AdImpression = 1,
        PU = 2,
    }

    public struct EventParameter
    {
        public string key;
        public string value;
    }

    /// <summary>
    /// The getter returns the one dictionary built when the type is first used, so an entry any
    /// caller adds or changes is seen by every other caller.
    /// </summary>
    public static Dictionary<string, float> productGlobalPriceDic { get; } =
        new Dictionary<string, float>()
        {
            {"cgdz.1dollar", 0.99f},
            {"cgdz.2dollar", 1.99f},
            {"cgdz.3dollar", 2.99f},
            {"cgdz.8dollar", 7.99f},
            {"cgdz.24dollar", 23.99f},
            {"cgdz.dailypack", 7.99f},
            {"cgdz.weeklypack", 5.99f},
            {"cgdz.dreampack", 9.99f},
            {"cgdz.cardpack", 3.99f},
            {"cgdz.saleweeklypack", 9.99f},
        };

    static AdjustUtil()
    {
        
    }

    public static string GetEventName(this Funnel type, int value = -1)
    {
        return null;
    }

    public static string GetEventToken(this Event type)
    {
        return null;
    }

    public static string GetEventToken(string eventName)
    {
        return null;
    }

    private static Dictionary<string, string> eventTokenDic;
}
