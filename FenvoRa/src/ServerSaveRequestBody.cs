using System;
using System.Collections.Generic;

/// <summary>
/// The player's state as Global.SaveServerData sends it to the server.
/// </summary>
[Serializable]
public class ServerSaveRequestBody
{
    public int day;
    public float totalSpentCash;
    public int totalPurchaseCount;
    public bool hasBoughtSaleGear1;
    public bool hasBoughtSaleGear2;
    public List<int> collectionInfo_IndexList;
    /// <summary>
    /// One list of modifier indexes per collection entry.
    /// </summary>
    public List<List<int>> collectionInfo_ModifierIndexListList;
    public List<string> collectionInfo_TimestampList;
    public List<int> mailIndexList;
    public int currentWeekCoinToGearChangeCount;
    public Dictionary<int, int> harpoonLevelDic;
    public int airTankLevel;
    public int nyantopiaPlayCount;
    public Dictionary<int, bool> collectionStateDic;
    public int money;
    public int gear;
    public int currentShipId;
    public string currentStageName;
    public int totalClearCount;
    public int starterPack;
    public int removeAd;
    public int removeAd2;
    public bool isIPhoneX;
    public bool firstPlay;
    public int currentHarpoonId;
    public int currentCostumeType;
    public bool caughtLeviathanNow;
    public Dictionary<int, int> caughtKingSizeFishIndexDict;
    /// <summary>
    /// Nullable, so it has three states: null when never set, true or false.
    /// </summary>
    public bool? caughtLeviathanNotified;
}
