/*
 * Turns game moments into named analytics events and passes them to LogaEvent. The older methods
 * build a new key-value dictionary, store it in the shared static paramDic and hand it to
 * LogaEvent.NewEvent. The later helpers go through TrackEvent and leave paramDic alone. Many
 * events add the player's UID and the saved AttendanceCount under "Fishing Trip", both read
 * through LCUser when the method is called. Init must run before ad views are logged, because it
 * is what hooks the ad callbacks.
 */
using System.Collections.Generic;
using UnityEngine;
using static LCSDK.Data;

public static class FirebaseManager
{
    /// <summary>
    /// Holds only the parameters of the latest event. Each method gives it a new dictionary rather
    /// than clearing it, so a dictionary already handed to LogaEvent is never changed by a later
    /// call.
    /// </summary>
    static Dictionary<string, object> paramDic = new Dictionary<string, object>();

    /// <summary>
    /// Resource_Get and Resource_Use share this three-key shape: Type as the enum's name, Path and
    /// Count. A gain and a spend differ only in the event name.
    /// </summary>
    public static void Event_GetResource(E.ResourceType type, string path, int count)
    {
        paramDic = new Dictionary<string, object>
        {
            {"Type",type.ToString() },
            {"Path",path },
            {"Count",count }
        };
        LogaEvent.NewEvent("Resource_Get", paramDic);
    }

    /// <summary>
    /// Same as Event_GetResource but logged as Resource_Use. GameManager.ReleaseItem calls it with
    /// Count 1 for each thrown item.
    /// </summary>
    public static void Event_UseResource(E.ResourceType type, string path, int count)
    {
        paramDic = new Dictionary<string, object>
        {
            {"Type",type.ToString() },
            {"Path",path },
            {"Count",count }
        };
        LogaEvent.NewEvent("Resource_Use", paramDic);
    }

    /// <summary>
    /// Goes straight to LogaEvent.BuyProduct with no parameter dictionary, and paramDic is not
    /// touched.
    /// </summary>
    public static void Event_BuyProduct(string productName, string currency, double value)
    {
        LogaEvent.BuyProduct(productName, currency, value);
    }

    /// <summary>
    /// Ad views are also logged as Resource_Use and are told apart by Type "AD". Path holds the
    /// enum value itself rather than its string, and OnOff is "ON" or "OFF".
    /// </summary>
    public static void Event_ShowAD(E.AdPlace path, bool isShow)
    {
        paramDic = new Dictionary<string, object>
        {
            {"Type","AD" },
            {"Path",path },
            {"OnOff",isShow ? "ON":"OFF" }
        };
        LogaEvent.NewEvent("Resource_Use", paramDic);
    }

    public static void Event_UpgradeItem(string type, int level)
    {
        paramDic = new Dictionary<string, object>
        {
            {"Type","Item" },
            {"ID",type },
            {"Level",level }
        };
        LogaEvent.NewEvent("Upgrade_Item", paramDic);
    }

    /// <summary>
    /// Logged as Resource_Get, so gains of consumables land next to other resource gains. count
    /// defaults to 1 for a single item.
    /// </summary>
    public static void Event_GetConsumableItem(E.ConsumableItem type, string path, int count = 1)
    {
        paramDic = new Dictionary<string, object>
        {
            {"Type",type.ToString() },
            {"Path",path },
            {"Count",count }
        };
        LogaEvent.NewEvent("Resource_Get", paramDic);
    }

    /// <summary>
    /// Fishing Trip is read from AttendanceCount at call time, so it gives the count at the start
    /// of the stage.
    /// </summary>
    public static void Event_StageStart(string stage, int day, string dayEvent, string useHarpoon)
    {
        paramDic = new Dictionary<string, object>
        {
            {"Stage",stage },
            {"Day",day },
            {"DayEvent",dayEvent },
            {"UseHarpoon",useHarpoon },
            {"Fishing Trip",LCUser.GetInt("AttendanceCount") }
        };
        LogaEvent.NewEvent("Stage_Start", paramDic);
    }

    /// <summary>
    /// Carries the stage's totals: coins gained and the numbers of fish, bait, nets and bombs, plus
    /// the same Fishing Trip value.
    /// </summary>
    public static void Event_StageOver(string stage, int day, string dayEvent, int resultCoin, int fishCount, int baitCount, int netCount, int bombCount)
    {
        paramDic = new Dictionary<string, object>
        {
            {"Stage",stage },
            {"Day",day },
            {"DayEvent",dayEvent },
            {"GetCoin",resultCoin },
            {"FishCount",fishCount },
            {"BaitCount",baitCount },
            {"NetCount",netCount },
            {"BombCount",bombCount },
            {"Fishing Trip",LCUser.GetInt("AttendanceCount") }
        };
        LogaEvent.NewEvent("Stage_Over", paramDic);
    }

    public static void Event_GetFish(string fishName)
    {
        paramDic = new Dictionary<string, object>
        {
            {"Name",fishName },
            {"Fishing Trip",LCUser.GetInt("AttendanceCount") }
        };
        LogaEvent.NewEvent("Fish_Get", paramDic);
    }

    public static void Event_CompleteCollection(string name)
    {
        paramDic = new Dictionary<string, object>
        {
            {"Collection",name },
            {"Fishing Trip",LCUser.GetInt("AttendanceCount") }
        };
        LogaEvent.NewEvent("Collection_Get", paramDic);
    }

    public static void Event_GetCostume(string name)
    {
        paramDic = new Dictionary<string, object>
        {
            {"Costume",name },
            {"Fishing Trip",LCUser.GetInt("AttendanceCount") }
        };
        LogaEvent.NewEvent("Costume_Get", paramDic);
    }

    #region Funnel
    /// <summary>
    /// Funnel events share one shape: UID and Fishing Trip, plus at most one more key. The [Funnel]
    /// prefix groups them, and the 01 and 02 in the tutorial names order the two steps.
    /// </summary>
    public static void Funnel_TutorialBegin()
    {
        paramDic = new Dictionary<string, object>
        {
            {"UID", LCUser.id },
            {"Fishing Trip", LCUser.GetInt("AttendanceCount") },
        };

        LogaEvent.NewEvent("[Funnel]Game_01_Tutorial", paramDic);
    }

    public static void Funnel_TutorialEnd()
    {
        paramDic = new Dictionary<string, object>
        {
            {"UID", LCUser.id },
            {"Fishing Trip", LCUser.GetInt("AttendanceCount") },
        };

        LogaEvent.NewEvent("[Funnel]Game_02_TutorialEnd", paramDic);
    }

    public static void Funnel_Day(int day)
    {
        paramDic = new Dictionary<string, object>
        {
            {"UID", LCUser.id },
            {"Fishing Trip", LCUser.GetInt("AttendanceCount") },
            {"Day", day },
        };

        LogaEvent.NewEvent("[Funnel]Ingame_Day", paramDic);
    }

    public static void Funnel_Stage(int id)
    {

        paramDic = new Dictionary<string, object>
        {
            {"UID", LCUser.id },
            {"Fishing Trip", LCUser.GetInt("AttendanceCount") },
            {"Stage", id },
        };

        LogaEvent.NewEvent("[Funnel]Ingame_Stage", paramDic);
    }

    public static void Funnel_Collection(int id)
    {
        paramDic = new Dictionary<string, object>
        {
            {"UID", LCUser.id },
            {"Fishing Trip", LCUser.GetInt("AttendanceCount") },
            {"Collection", id },
        };

        LogaEvent.NewEvent("[Funnel]Ingame_Collection", paramDic);
    }
    #endregion

    /// <summary>
    /// The Active_ events use the same UID and Fishing Trip pair, plus the day, level, id or size
    /// of what happened.
    /// </summary>
    public static void LogAttendanceEvent(int day)
    {
        paramDic = new Dictionary<string, object>
        {
            {"UID", LCUser.id },
            {"Fishing Trip", LCUser.GetInt("AttendanceCount") },
            {"Day", day },
        };

        LogaEvent.NewEvent("Active_01_Attendance", paramDic);
    }

    public static void LogAquariumLevelupEvent(int level)
    {
        paramDic = new Dictionary<string, object>
        {
            {"UID", LCUser.id },
            {"Fishing Trip", LCUser.GetInt("AttendanceCount") },
            {"Level", level },
        };

        LogaEvent.NewEvent("Active_02_AquariumLevelup", paramDic);
    }

    public static void LogAquariumBuyFishEvent(int fishId, string size)
    {
        paramDic = new Dictionary<string, object>
        {
            {"UID", LCUser.id },
            {"Fishing Trip", LCUser.GetInt("AttendanceCount") },
            {"FishID", fishId },
            {"Size", size },
        };

        LogaEvent.NewEvent("Active_03_AquariumBuyFish", paramDic);
    }

    public static void LogAquariumBuyDecoEvent(int decoId)
    {
        paramDic = new Dictionary<string, object>
        {
            {"UID", LCUser.id },
            {"Fishing Trip", LCUser.GetInt("AttendanceCount") },
            {"DecoID", decoId },
        };

        LogaEvent.NewEvent("Active_04_AquariumBuyDeco", paramDic);
    }

    /// <summary>
    /// Uses the same Active_04 number as the decoration purchase. The two differ by the end of the
    /// name and by the BgID key.
    /// </summary>
    public static void LogAquariumBuyBgEvent(int bgID)
    {
        paramDic = new Dictionary<string, object>
        {
            {"UID", LCUser.id },
            {"Fishing Trip", LCUser.GetInt("AttendanceCount") },
            {"BgID", bgID },
        };

        LogaEvent.NewEvent("Active_04_AquariumBuyBg", paramDic);
    }

    #region Funnel
    public static void LogAquariumTutorialStartFunnel()
    {
        paramDic = new Dictionary<string, object>
        {
            {"UID", LCUser.id },
            {"Fishing Trip", LCUser.GetInt("AttendanceCount") },
        };

        LogaEvent.NewEvent("[Funnel]Active_AquariumTutorial", paramDic);
    }

    public static void LogAquariumTutorialEndFunnel()
    {
        paramDic = new Dictionary<string, object>
        {
            {"UID", LCUser.id },
            {"Fishing Trip", LCUser.GetInt("AttendanceCount") },
        };

        LogaEvent.NewEvent("[Funnel]Active_AquariumTutorialEnd", paramDic);
    }
    #endregion

    /// <summary>
    /// Each call adds one more handler to each of the two LogaEvent callbacks, so calling Init
    /// twice logs every ad view twice. The handlers ignore isSuccess and adInfo and always log ON
    /// with the ad's place.
    /// </summary>
    public static void Init()
    {
        LogaEvent.returnInterstitialVideo += (isSuccess, adInfo) =>
        {
            Event_ShowAD(E.AdPlace.Interstitial, true);
        };

        LogaEvent.returnRewardVideo += (isSuccess, adInfo) =>
        {
            Event_ShowAD(E.AdPlace.Reward, true);
        };
    }

    /// <summary>
    /// The single path from the later helpers to LogaEvent.NewEvent. The dictionary given is passed
    /// on as it is.
    /// </summary>
    public static void TrackEvent(string eventName, Dictionary<string, object> parameters)
    {
        LogaEvent.NewEvent(eventName, parameters);
    }

    /// <summary>
    /// The one value goes under the "value" key.
    /// </summary>
    public static Dictionary<string, object> CreateOneValueParameters(int value)
    {
        return new Dictionary<string, object> { { "value", value } };
    }

    /// <summary>
    /// A plain event with up to two labelled values.
    /// </summary>
    public static void SendEvent(string eventName, string value1, string value2)
    {
        // Both keys are always sent, so a null second value goes out as a null entry under value2.
        TrackEvent(eventName, new Dictionary<string, object> { { "value1", value1 }, { "value2", value2 } });
    }

    // The store sent the player on to the in-app store from this menu.
    public static void MonitorGotoiap(string menu)
    {
        TrackEvent("store_goto_iap", new Dictionary<string, object> { { "menu", menu } });
    }

    /// <summary>
    /// The caller's dictionary goes out unchanged, so the caller chooses every key.
    /// </summary>
    public static void Analytics_RewardBigMoney(Dictionary<string, object> parameters)
    {
        TrackEvent("reward_big_money", parameters);
    }

    // The first harpoon equipped over the starting one.
    public static void CheckStartEquip(int fromHarpoonId, int toHarpoonId)
    {
        TrackEvent("start_equip", new Dictionary<string, object> { { "from", fromHarpoonId }, { "to", toHarpoonId } });
    }

    /// <summary>
    /// A payment through the first channel: the product, its settlement type, what it gave and its
    /// price.
    /// </summary>
    public static void TrackOnesStorePayment(string key, string settlementType, Dictionary<string, object> values, string currency, double price)
    {
        // Copying values first leaves the caller's dictionary untouched. The four assignments
        // below overwrite any key of the same name; for example, values holding price = 0 ends up
        // carrying the real price. A null values throws in the Dictionary constructor.
        Dictionary<string, object> parameters = new Dictionary<string, object>(values);
        parameters["product"] = key;
        parameters["settlement"] = settlementType;
        parameters["currency"] = currency;
        parameters["price"] = price;
        TrackEvent("store_payment_1", parameters);
    }

    /// <summary>
    /// Built the same way as the first channel, without the settlement key, and sent as
    /// store_payment_2.
    /// </summary>
    public static void TrackTwosStorePayment(string key, Dictionary<string, object> values, string currency, double price)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>(values);
        parameters["product"] = key;
        parameters["currency"] = currency;
        parameters["price"] = price;
        TrackEvent("store_payment_2", parameters);
    }

    public static void LogEvent(string eventName, Dictionary<string, string> parameters)
    {
        // Copies the string pairs into an object dictionary one at a time. The keys come from a
        // Dictionary, so Add cannot meet a duplicate.
        Dictionary<string, object> values = new Dictionary<string, object>();
        foreach (KeyValuePair<string, string> pair in parameters)
        {
            values.Add(pair.Key, pair.Value);
        }
        TrackEvent(eventName, values);
    }

    public static void Send(string eventName)
    {
        // Sends the event with an empty dictionary rather than with null.
        TrackEvent(eventName, new Dictionary<string, object>());
    }
}
