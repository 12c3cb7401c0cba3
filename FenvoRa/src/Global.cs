/*
 * Holds the game's shared player state as static fields and keeps it in step with the server.
 * LoadServerData copies a server snapshot into these fields when the load answers, and
 * SaveServerData sends them back; NextDay and QuitApplication both save along the way. The setters
 * for money, gear, pause and language have side effects: clamping, change events, Unity's time
 * scale, and reloading the text table that GetText reads. GameStartSetting brings the platform
 * services up in a fixed order before the rest runs. Smaller helpers cover mail, collections, UI
 * scaling, trader animation and localized store text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Fish;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using FenvoRa.SDK;

public static partial class Global
{
    /// <summary>
    /// Current in-game day. NextDay raises it by one, and LoadServerData replaces it with the
    /// server's value.
    /// </summary>
    public static int day;

    private static int _money;

    private static int _gear;

    public static int money
    {
        get { return Global._money; }
        set
        {
            // Negative amounts are clamped, so spending more than is held leaves 0. Setting -50
            // stores 0 and still raises moneyChange.
            if (value < 0)
            {
                value = 0;
            }

            Global._money = value;
            // Subscribers run only after the value is stored, so a handler that reads money sees
            // the new amount. With no subscriber the setter just returns.
            Action action = Global.moneyChange;
            if (action == null)
            {
                return;
            }

            action();
        }
    }

    public static int gear
    {
        get { return Global._gear; }
        set
        {
            // Same rule as money: a negative value becomes 0, then gearChange runs if anything
            // listens.
            if (value < 0)
            {
                value = 0;
            }

            Global._gear = value;
            Action action = Global.gearChange;
            if (action == null)
            {
                return;
            }

            action();
        }
    }

    public static E.Language language
    {
        get
        {
            return _language;
        }
        set
        {
            // Every assignment reloads the text table through ChangeTextLanguage, even one that
            // sets the language already in use.
            _language = value;
            ChangeTextLanguage();
        }
    }

    /// <summary>
    /// Running sum of purchase prices. IapCallbacks.OnBuySuccess adds to it, and a server load
    /// overwrites it.
    /// </summary>
    public static float totalSpentCash;

    public static int totalPurchaseCount;

    /// <summary>
    /// Raised by the money setter after each assignment, including the one LoadServerData makes.
    /// </summary>
    public static Action moneyChange;

    public static Action gearChange;

    /// <summary>
    /// Raised by NextDay with the day that is ending, before the counter moves.
    /// </summary>
    public static Action<int> OnNextDay;

    public static List<Info> fishInfoList;

    public static Dictionary<E.IAPItem, IAP.ProductInfo> iapInfoDic;

    /// <summary>
    /// TraderPriceCalculator.CanBuyCoinToGear compares this weekly count against 10. LoadServerData
    /// restores it.
    /// </summary>
    public static int currentWeekCoinToGearChangeCount;
    
    public static int nyantopiaPlayCount;
    
    /// <summary>
    /// Indices of the letters in the mailbox. AddMail keeps each index in the list only once.
    /// </summary>
    public static List<int> mailIndexList;

    public static Dictionary<int, CollectionManager.CollectionInfo> collectionInfoDic;

    /// <summary>
    /// Level for each harpoon id. GetCurrentHarpoonLevel reads the entry for currentHarpoonId.
    /// </summary>
    public static Dictionary<int, int> harpoonLevelDic;

    /// <summary>
    /// Index into the table in GetCurrentAirtankValue, so the valid values are 0 to 2.
    /// </summary>
    public static int airTankLevel;

    public static int currentHarpoonId;

    public static int currentShipId;

    /// <summary>
    /// Number of a StageNameEnum member. It is saved as its number text and parsed back on load.
    /// </summary>
    public static int currentStageId;

    public static int bigFishStage;

    public static Vector3 cursorOffset;

    public static E.HomeState homeState;

    public static E.DayEvent dayEvent;

    public static int starterPack;

    public static int removeAd;

    public static int removeAd2;

    public static bool hasBoughtSaleGear1;

    public static bool hasBoughtSaleGear2;

    public static bool isIPhoneX;

    public static Vector2 screenSize;

    public static bool firstPlay;

    public static bool sawEnding;

    public static bool getCrossPromotionReward;

    public static bool caughtLeviathanNow;

    public static E.CostumeType currentCostumeType;

    public static int dreamWhaleState;

    private static Font font;

    /// <summary>
    /// Time scale in force when the game was paused; resuming puts it back.
    /// </summary>
    private static float prevTimeScale;

    private static bool _isPuase;

    public static bool isPause
    {
        get { return Global._isPuase; }
        set
        {
            // A second pause keeps the scale saved by the first. Without this guard, the second
            // pause would store 0 and the resume would leave the game frozen.
            if (value)
            {
                if (_isPuase)
                {
                    return;
                }
                prevTimeScale = Time.timeScale;
                Time.timeScale = 0f;
            }
            else if (_isPuase == false)
            {
                // Resuming when not paused changes nothing, so the time scale is not replaced by
                // an old saved value.
                return;
            }            
            else
            {
                // Restores the scale that was active before the pause: 0.5 at pause time comes
                // back as 0.5.
                Time.timeScale = prevTimeScale;
            }

            _isPuase = value;
        }
    }

    /// <summary>
    /// Flag for each stage, read through GetCollectionState. It starts null, and LoadServerData
    /// sets it to the server's dictionary or to an empty one.
    /// </summary>
    private static Dictionary<int, bool> collectionStateDic;

    private static int[] fishIdList_Stage0;

    private static int[] fishIdList_Stage1;

    private static int[] fishIdList_Stage2;

    private static int[] fishIdList_Stage3;

    private static int[] fishIdList_Stage4;

    private static int[] fishIdList_Stage5;

    private static int[] fishIdList_Stage6;

    private static int[] fishIdList_Stage7;

    private static int[] fishIdList_Stage8;

    private static int[] fishIdList_Stage9;

    private static int[] fishIdList_Stage10;

    /// <summary>
    /// Index n of this list is stage n.
    /// </summary>
    public static readonly List<int[]> AllFishIdList;

    public static int bestMoney;

    public static int bestCount;

    public static float bestSize;

    public static bool isCatchAdFish;

    public static bool isOpenIapStore;

    public static bool isOpenShipPanel;

    public static bool isLowQuality;

    public static float prevCompletion;

    public static LoginPlatform loginPlatform;

    public static float originalScreenHeight;

    public static RenderTexture lightMaskTextrue;

    /// <summary>
    /// Text by id. InitText replaces it as a whole, and GetText reads from it.
    /// </summary>
    public static Dictionary<int, string> textData;

    public static bool isRestRewardFlow;

    /// <summary>
    /// A stage missing from the dictionary reads as false, and so does a dictionary not yet loaded,
    /// because the lookup's exception is caught.
    /// </summary>
    public static bool GetCollectionState(int stageid)
    {
        try
        {
            return collectionStateDic[stageid];
        }
        catch (Exception e)
        {
            return false;
        }
    }

    public static void SetCollectionState(int stageId, bool value)
    {
        // Adds or overwrites the stage's flag. LoadServerData must have run first, because the
        // dictionary starts null.
        collectionStateDic[stageId] = value;
    }

    public static int TotalCollectionStage
    {
        get
        {
            // Sum of the eleven stage arrays' lengths, which is the count of fish ids over stages
            // 0 to 10.
            return fishIdList_Stage0.Length + fishIdList_Stage1.Length + fishIdList_Stage2.Length + fishIdList_Stage3.Length + fishIdList_Stage4.Length + fishIdList_Stage5.Length + fishIdList_Stage6.Length + fishIdList_Stage7.Length + fishIdList_Stage8.Length + fishIdList_Stage9.Length + fishIdList_Stage10.Length;
        }
    }

    public static async void InitText(E.TextType type)
    {
        // Because the method is async void, the caller continues at once and textData keeps its
        // old table, or null, until the load finishes. Any type but Korean loads the English
        // table.
        textData = ((type == E.TextType.Korean) ? await ResourceManager.Instance.LoadTextKorean() : await ResourceManager.Instance.LoadTextEnglish());
        MyUtill.LogError("txt end");
    }

    public static string GetText(int id)
    {
        string result;
        try
        {
            // A missing id and an unloaded table both land in the catch and give the literal
            // "NULL".
            result = textData[id];
        }
        catch
        {
            result = "NULL";
        }
        return result;
    }

    public static Font GetFont()
    {
        // Only Korean has its own font; every other language gets null.
        if (Global.language == E.Language.Korean)
        {
            return ResourceManager.Instance.GetFontSilverFrieze_Kor();
        }
        return null;
    }

    public static void ResetFont()
    {
    }

    public static float GetLineHeightFactor()
    {
        if (Global.language == E.Language.Korean)
        {
            // Korean text gets 20% more line spacing than the default of 1.
            return 1.2f;
        }
        return 1f;
    }

    public static void GameStartSetting()
    {
        // Platform services start first. CheckUTCTime, which calls the server, runs last, once the
        // other systems are set up.
        GPGS.Instance.Init();
        Firebase.Instance.Init();
        Firebase.Instance.MessagingServiceActivate();
        FirebaseManager.Init();
        ResourceManager.Instance.CacheShader();
        InitIapInfo();
        CheatingMonitor.instance.StartMonitoring();
        FishFactory.Preload();
        ResourceManager.Instance.GetObject("PF_LightMask_2", null);
        Mailbox.InitCharacterList();
        AdWrapper.InitOnRuntimeInitialize();
        CheckUTCTime();
    }

    public static void AddFishInfo(Info fishInfo)
    {
        // The info is added to the list before its modifiers are applied.
        fishInfoList.Add(fishInfo);
        fishInfo.AddModifiers();
    }

    public static void NextDay()
    {
        // Handlers receive the day being left. At day 2 they get 2; then day becomes 3, and
        // CheckMail(3, currentShipId) queues the day-3 letters.
        Action<int> onNextDay = OnNextDay;
        if (onNextDay != null)
        {
            onNextDay(day);
        }
        day++;
        // The new day goes to the save table and the loaded save, then the day's letters are sent
        // and the day is kept on the server.
        DBManager.SetCurrentDay(day);
        DataManager.instance.saveData.day = day;
        CheckMail(day, currentShipId);
        SaveServerData();
    }

    public static bool AddMail(int idx)
    {
        bool result;
        // An index already present is rejected, so each letter appears once. The return value
        // tells whether the index was new.
        if (mailIndexList.Contains(idx))
        {
            result = false;
        }
        else
        {
            mailIndexList.Add(idx);
            result = true;
        }
        return result;
    }

    public static bool RemoveMail(int idx)
    {
        // Returns false when the index was not in the list.
        return mailIndexList.Remove(idx);
    }

    public static int GetCurrentHarpoonLevel()
    {
        // A result of -1 means the current harpoon has no level entry.
        if (harpoonLevelDic.ContainsKey(currentHarpoonId))
        {
            return harpoonLevelDic[currentHarpoonId];
        }
        return -1;
    }

    public static void LoadServerData(Action<ServerState> callback)
    {
        // The server's answer overwrites the global fields inside this callback, so callers must
        // wait for the callback before reading them.
        APIConnecter.Instance.LoadServerData(new ServerDataRequestBody(), delegate (ServerState result)
        {
            // Each resend record is only logged, showing its before and after states and values.
            ResendData[] resendDataArray = result.resendDataArray;
            for (int i = 0; i < resendDataArray.Length; i++)
            {
                ResendData resendData = resendDataArray[i];
                MyUtill.LogError(string.Format("Load {0}{1} to {2}{3}", new object[]
                {
                    resendData.beforeState.ToString(),
                    "(" + resendData.before.ToString() + ")",
                    resendData.afterState.ToString(),
                    "(" + resendData.after.ToString() + ")"
                }), Array.Empty<object>());
            }
            Global.totalSpentCash = result.totalSpentCash;
            Global.totalPurchaseCount = result.totalPurchaseCount;
            Global.hasBoughtSaleGear1 = result.hasBoughtSaleGear1;
            Global.hasBoughtSaleGear2 = result.hasBoughtSaleGear2;
            MyUtill.LogError("Test: " + (result.mailIndexList != null ? result.mailIndexList.Count : 0).ToString());
            // A player with no saved mail gets a new list that holds letter 0.
            if (result.mailIndexList != null)
            {
                Global.mailIndexList = result.mailIndexList;
            }
            else
            {
                Global.mailIndexList = new List<int>();
                AddMail(0);
            }
            Global.currentWeekCoinToGearChangeCount = result.currentWeekCoinToGearChangeCount;
            // Collection info arrives as three parallel lists matched by position: key j pairs
            // with modifier list j and timestamp j. SaveServerData writes the same layout.
            if (result.collectionInfo_IndexList != null)
            {
                Global.collectionInfoDic = new Dictionary<int, CollectionManager.CollectionInfo>();
                for (int j = 0; j < result.collectionInfo_IndexList.Count; j++)
                {
                    Global.collectionInfoDic[result.collectionInfo_IndexList[j]] = new CollectionManager.CollectionInfo(result.collectionInfo_ModifierIndexListList[j], result.collectionInfo_TimestampList[j]);
                }
            }
            else
            {
                Global.collectionInfoDic = new Dictionary<int, CollectionManager.CollectionInfo>();
            }
            // Synergy is recomputed right after the collection dictionary is rebuilt, so it
            // reflects the loaded collection.
            CollectionManager.Instance.RefreshSynergy();
            Global.harpoonLevelDic = result.harpoonLevelDic;
            Global.airTankLevel = result.airTankLevel;
            Global.nyantopiaPlayCount = result.nyantopiaPlayCount;
            Global.totalSpentCash = result.totalSpentCash;
            // Assigning through the properties fires moneyChange and gearChange, so anything
            // subscribed updates to the loaded amounts.
            Global.money = result.money;
            Global.gear = result.gear;
            Global.currentShipId = result.currentShipId;
            // Enum.Parse accepts either a member name or its number as text. The save writes the
            // number, so "3" becomes Stage3 and currentStageId becomes 3. The value is also cached
            // in PlayerPrefs under "advancedStage", which the analytics events read.
            Global.StageNameEnum stageNameEnum = (Global.StageNameEnum)Enum.Parse(typeof(Global.StageNameEnum), result.currentStageName);
            PlayerPrefs.SetInt("advancedStage", (int)stageNameEnum);
            Global.currentStageId = (int)stageNameEnum;
            if (result.collectionStateDic != null)
            {
                Global.collectionStateDic = result.collectionStateDic;
            }
            else
            {
                Global.collectionStateDic = new Dictionary<int, bool>();
            }
            Global.day = result.day;
            Global.starterPack = result.starterPack;
            Global.removeAd = result.removeAd;
            Global.removeAd2 = result.removeAd2;
            Global.isIPhoneX = result.isIPhoneX;
            Global.firstPlay = result.firstPlay;
            Global.currentHarpoonId = result.currentHarpoonId;
            Global.currentCostumeType = (E.CostumeType)result.currentCostumeType;
            // A load can only raise this flag, never clear it: a local true stays true even when
            // the server sends false.
            if (result.caughtLeviathanNow)
            {
                UnityEngine.Debug.Log("leviathan sync true");
                if (Global.caughtLeviathanNow == false)
                {
                    Global.caughtLeviathanNow = true;
                }
            }
            // The notification lists are replaced only when the server sent them; otherwise the
            // current ones stay.
            if (result.caughtKingSizeFishIndexDict != null)
            {
                NotificationController.Instance.caughtKingSizeList = result.caughtKingSizeFishIndexDict;
            }
            if (result.caughtLeviathanNotified != null)
            {
                NotificationController.Instance.caughtLeviathanNotified = result.caughtLeviathanNotified;
            }
            // Once all fields are set, the mailbox update, the collection change check and finally
            // the caller's callback run, in that order.
            Mailbox.Instance.UpdateLetters("");
            CollectionManager.Instance.CheckCollectionListChange(result.collectionTimestamps);
            callback(result);
        });
        // The load attempt is tracked with the stage number cached in PlayerPrefs (0 if never
        // set), as read when this line runs.
        FirebaseManager.TrackEvent("data_load_try", FirebaseManager.CreateOneValueParameters(PlayerPrefs.GetInt("advancedStage", 0)));
    }

    public static void SaveServerData(E.SaveType type = E.SaveType.All, bool isSendServer = true)
    {
        // With isSendServer false, the call does nothing at all, including the local collection
        // save.
        if (isSendServer)
        {
            // currentStageName is sent as the stage's number text, which Enum.Parse in
            // LoadServerData reads back. totalClearCount is always sent as 0.
            APIConnecter.Instance.SaveServerData(new ServerSaveRequestBody
            {
                day = day,
                totalSpentCash = totalSpentCash,
                totalPurchaseCount = totalPurchaseCount,
                hasBoughtSaleGear1 = hasBoughtSaleGear1,
                hasBoughtSaleGear2 = hasBoughtSaleGear2,
                collectionInfo_IndexList = collectionInfoDic.Keys.ToList<int>(),
                collectionInfo_ModifierIndexListList = collectionInfoDic.Values.Select(delegate (CollectionManager.CollectionInfo v)
                {
                    // A null entry or null list becomes an empty list, so the three lists keep the
                    // same length and order as the dictionary's keys.
                    if (v == null || v.usingIndexList == null)
                    {
                        return new List<int>();
                    }
                    return v.usingIndexList;
                }).ToList<List<int>>(),
                collectionInfo_TimestampList = collectionInfoDic.Values.Select(delegate (CollectionManager.CollectionInfo v)
                {
                    // A missing timestamp is sent as an empty string.
                    if (v == null || v.timestamp == null)
                    {
                        return "";
                    }
                    return v.timestamp;
                }).ToList<string>(),
                mailIndexList = mailIndexList,
                currentWeekCoinToGearChangeCount = currentWeekCoinToGearChangeCount,
                harpoonLevelDic = harpoonLevelDic,
                airTankLevel = airTankLevel,
                nyantopiaPlayCount = nyantopiaPlayCount,
                collectionStateDic = collectionStateDic,
                money = money,
                gear = gear,
                currentShipId = currentShipId,
                currentStageName = currentStageId.ToString(),
                totalClearCount = 0,
                starterPack = starterPack,
                removeAd = removeAd,
                removeAd2 = removeAd2,
                isIPhoneX = isIPhoneX,
                firstPlay = firstPlay,
                currentHarpoonId = currentHarpoonId,
                currentCostumeType = (int)currentCostumeType,
                caughtLeviathanNow = caughtLeviathanNow,
                caughtKingSizeFishIndexDict = NotificationController.Instance.caughtKingSizeList,
                caughtLeviathanNotified = NotificationController.Instance.caughtLeviathanNotified
            }, type);
            // The save table goes along, so the next start's sync finds it on the server.
            APIConnecter.SaveServerSave();
            // The rest of this step only logs each collection entry as its key, its first modifier
            // index (or "null") and its timestamp.
            MyUtill.LogError(collectionInfoDic.Keys.Count.ToString() + " save");
            for (int i = 0; i < collectionInfoDic.Keys.ToList<int>().Count; i++)
            {
                MyUtill.LogError(string.Format("{0} - {1}, ({2})", collectionInfoDic.Keys.ToList<int>()[i], collectionInfoDic.Values.Select(delegate (CollectionManager.CollectionInfo v)
                {
                    if (v == null || v.usingIndexList == null || v.usingIndexList.Count == 0)
                    {
                        return "null";
                    }
                    return v.usingIndexList[0].ToString().ToString();
                }).ToList<string>()[i], collectionInfoDic.Values.Select(delegate (CollectionManager.CollectionInfo v)
                {
                    if (v == null || v.timestamp == null)
                    {
                        return "";
                    }
                    return v.timestamp;
                }).ToList<string>()[i].ToString()));
            }
            // Fishing time is saved on every save that is sent, whatever its type.
            SaveFishingTime();
            // Only a full save also stores the collection locally and recomputes synergy.
            if (type == E.SaveType.All)
            {
                CollectionManager.Instance.SaveCollection();
                CollectionManager.Instance.RefreshSynergy();
            }
            FirebaseManager.TrackEvent("data_save", FirebaseManager.CreateOneValueParameters(PlayerPrefs.GetInt("advancedStage", 0)));
        }
    }

    public static void SaveFishingTime()
    {
        // Stores the current UTC time in round-trip form ending in "Z". LoadFishingTime parses it
        // with RoundtripKind, so the value comes back as UTC.
        APIConnecter.Instance.SaveFishingTime(new FishingTimeSaveRequestBody
        {
            lastFishingDatetime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffffffK"),
            lastLancisDatetime = TimeOutRewardPalette.instance.LastLancisDatetime
        });
    }

    /// <summary>
    /// Returns the default DateTime when the server has no fishing time yet.
    /// </summary>
    public static DateTime LoadFishingTime()
    {
        FishingTimeSaveRequestBody saved = APIConnecter.Instance.LoadFishingTime(new FishingTimeLoadRequestBody());
        if (saved == null || string.IsNullOrEmpty(saved.lastFishingDatetime))
        {
            return default(DateTime);
        }
        // The other timestamp is restored only when a fishing time exists; with none, the palette
        // keeps its current value.
        TimeOutRewardPalette.instance.LastLancisDatetime = saved.lastLancisDatetime;
        return DateTime.Parse(saved.lastFishingDatetime, null, System.Globalization.DateTimeStyles.RoundtripKind);
    }

    public static void SetUIScale(CanvasScaler scaler)
    {
        if (isIPhoneX)
        {
            Rect rect = scaler.GetComponent<RectTransform>().rect;
            Vector2 referenceResolution = scaler.referenceResolution;
            float screenAspect = rect.width / rect.height;
            float referenceAspect = referenceResolution.x / referenceResolution.y;
            // For example, an originalScreenHeight of 2000 gives an extraHeight of 160.
            float extraHeight = originalScreenHeight * 0.08f;
            // A screen wider than the reference only grows the height: 1080x1920 becomes
            // 1080x2080.
            if (screenAspect > referenceAspect)
            {
                scaler.referenceResolution = new Vector2(referenceResolution.x, referenceResolution.y + extraHeight);
            }
            else
            {
                // A narrower screen also widens x by referenceAspect / screenAspect. A 1080x1920
                // reference (0.5625) on a 0.45 screen gives x = 1350. On a phone the extra 160
                // becomes 192, so the result is 1350x2112.
                float x = referenceResolution.x * referenceAspect / screenAspect;
                RuntimePlatform platform = Application.platform;
                if (platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android)
                {
                    extraHeight *= 1.2f;
                }
                scaler.referenceResolution = new Vector2(x, referenceResolution.y + extraHeight);
            }
        }
        else
        {
            // Other devices keep x, truncated, and take the screen height rounded to the nearest
            // whole number: 1999.6 gives 2000.
            scaler.referenceResolution = new Vector2((int)scaler.referenceResolution.x, (int)(originalScreenHeight + 0.5f));
        }
        // Turning the object off and on again makes its components run OnDisable and OnEnable, so
        // the new reference resolution is applied now.
        scaler.gameObject.SetActive(false);
        scaler.gameObject.SetActive(true);
    }

    public static float GetCurrentAirtankValue()
    {
        int[] airTankValues = new int[]
        {
            10,
            20,
            25
        };
        // Levels 0, 1 and 2 give 10, 20 and 25. Any other level falls outside the table and
        // throws.
        return airTankValues[airTankLevel];
    }

    public static int GetCurrentBigFish()
    {
        return bigFishStage;
    }

    public static RenderTexture GetLightMaskTexture()
    {
        if (lightMaskTextrue == null)
        {
            // Created once, 400 pixels taller than the stored screen size and with a 24-bit depth
            // buffer. Later calls return this same texture even if screenSize changes.
            lightMaskTextrue = new RenderTexture(Global.screenSize.x.ToInt(), (Global.screenSize.y + 400f).ToInt(), 24);
        }
        return lightMaskTextrue;
    }

    public static void CheckMail(int day, int shipId)
    {
        // Letters depend on the day and the ship. Day 2 sends one letter, day 3 sends one or two,
        // and ship ids outside 1 to 4 fall back to the ship-0 letters. Other days send nothing.
        switch (day)
        {
            case 1:
                break;
            case 2:
                switch (shipId)
                {
                    case 1:
                        Mailbox.AddNewMail(Mailbox.letterDay2_ship1_1);
                        break;
                    case 2:
                        Mailbox.AddNewMail(Mailbox.letterDay2_ship2_1);
                        break;
                    case 3:
                        Mailbox.AddNewMail(Mailbox.letterDay2_ship3_1);
                        break;
                    case 4:
                        Mailbox.AddNewMail(Mailbox.letterDay2_ship4_1);
                        break;
                    default:
                        Mailbox.AddNewMail(Mailbox.letterDay2_ship0_1);
                        break;
                }
                break;
            case 3:
                switch (shipId)
                {
                    case 1:
                        Mailbox.AddNewMail(Mailbox.letterDay3_ship1_1);
                        return;
                    case 2:
                        Mailbox.AddNewMail(Mailbox.letterDay3_ship2_1);
                        Mailbox.AddNewMail(Mailbox.letterDay3_ship2_2);
                        return;
                    case 3:
                        Mailbox.AddNewMail(Mailbox.letterDay3_ship3_1);
                        Mailbox.AddNewMail(Mailbox.letterDay3_ship3_2);
                        return;
                    case 4:
                        Mailbox.AddNewMail(Mailbox.letterDay3_ship4_1);
                        return;
                    default:
                        Mailbox.AddNewMail(Mailbox.letterDay3_ship0_1);
                        return;
                }
            default:
                break;
        }
    }

    public static bool CheckCatchedFish(int id)
    {
        // True only if some tracking entry has this id and at least one catch. A null or empty
        // list gives false.
        bool result = false;
        List<FishTrackingInfo> fishTrackingDataPerFish = FishTrackingManager.Instance.FishTrackingDataPerFish;
        if (fishTrackingDataPerFish != null && fishTrackingDataPerFish.Count != 0)
        {
            using (List<FishTrackingInfo>.Enumerator enumerator = fishTrackingDataPerFish.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    FishTrackingInfo fishTrackingInfo = enumerator.Current;
                    if (fishTrackingInfo.id == id && fishTrackingInfo.catchCount > 0)
                    {
                        result = true;
                        break;
                    }
                }
            }
        }
        return result;
    }

    public static bool CheckAllCollectKingSize()
    {
        FishFactory instance = FishFactory.Instance;
        // For example, KingSizeStage 2 counts 3 stages, so at least 36 king-size entries are
        // needed. With no FishFactory the count is 0 and the result is false.
        int stageCount = (instance != null) ? (instance.KingSizeStage + 1) : 0;
        return stageCount > 0 && NotificationController.Instance.caughtKingSizeList.Count >= 12 * stageCount;
    }

    public static int GetTraderCount()
    {
        return BuffManager.TraderMetCount;
    }

    public static void MoveToMarket()
    {
        // Nothing happens on the Title scene. Elsewhere, the chapter map starts flow 35004 if a
        // chapter object exists, and the event is tracked either way.
        if (SceneManager.GetActiveScene().name != "Title")
        {
            ChapterObject instance = ChapterObject.instance;
            if (instance)
            {
                instance.Map.FlowStart(35004);
            }
            FirebaseManager.TrackEvent("see_market_via_button", FirebaseManager.CreateOneValueParameters(PlayerPrefs.GetInt("advancedStage", 0)));
        }
    }

    public static void QuitApplication()
    {
        // The player's state is saved before the app closes.
        SaveServerData();
        Application.Quit(0);
        FirebaseManager.TrackEvent("exit_game", FirebaseManager.CreateOneValueParameters(PlayerPrefs.GetInt("advancedStage", 0)));
    }

    private static E.Language _language;

    /// <summary>
    /// Lists start empty until LoadServerData brings the server's copy. The stage fish id lists
    /// start empty too; AllFishIdList holds them in stage order.
    /// </summary>
    static Global()
    {
        fishInfoList = new List<Info>();
        mailIndexList = new List<int>();
        collectionInfoDic = new Dictionary<int, CollectionManager.CollectionInfo>();
        fishIdList_Stage0 = new int[0];
        fishIdList_Stage1 = new int[0];
        fishIdList_Stage2 = new int[0];
        fishIdList_Stage3 = new int[0];
        fishIdList_Stage4 = new int[0];
        fishIdList_Stage5 = new int[0];
        fishIdList_Stage6 = new int[0];
        fishIdList_Stage7 = new int[0];
        fishIdList_Stage8 = new int[0];
        fishIdList_Stage9 = new int[0];
        fishIdList_Stage10 = new int[0];
        // The list holds the same array objects as the stage fields, in stage order.
        AllFishIdList = new List<int[]>
        {
            fishIdList_Stage0, fishIdList_Stage1, fishIdList_Stage2, fishIdList_Stage3, fishIdList_Stage4, fishIdList_Stage5,
            fishIdList_Stage6, fishIdList_Stage7, fishIdList_Stage8, fishIdList_Stage9, fishIdList_Stage10
        };
    }

    /// <summary>
    /// The stage saved as currentStageName: a name or its number.
    /// </summary>
    public enum StageNameEnum
    {
        /// <summary>
        /// Stage0 is 0 through Stage10 is 10, which is the numbering currentStageId uses.
        /// </summary>
        Stage0,
        Stage1,
        Stage2,
        Stage3,
        Stage4,
        Stage5,
        Stage6,
        Stage7,
        Stage8,
        Stage9,
        Stage10
    }

    /// <summary>
    /// Text ids of the account-link popups.
    /// </summary>
    public enum Popup
    {
        PopupState_AccountConnectStart = 40100,
        PopupState_ConnectFail_Desc = 40101,
        PopupState_ConnectFail_Desc02 = 40102,
        PopupState_ConnectFail_Title = 40103,
        PopupState_Contact = 40104,
        PopupState_Link_Desc = 40105,
        PopupState_Link_Title = 40106,
        PopupState_OkBtn = 40107
    }

    /// <summary>
    /// Same result as GetText(int).
    /// </summary>
    public static string Get(int id)
    {
        return GetText(id);
    }

    /// <summary>
    /// True while the device has a network; the save sync only runs then.
    /// </summary>
    public static bool IsConnected
    {
        get { return Application.internetReachability != NetworkReachability.NotReachable; }
    }

    /// <summary>
    /// Reloads the text table of the new language and drops the font of the old one.
    /// </summary>
    private static void ChangeTextLanguage()
    {
        // Any language but Korean asks for Common, and InitText loads that as the English table.
        InitText(_language == E.Language.Korean ? E.TextType.Korean : E.TextType.Common);
        ResetFont();
    }

    /// <summary>
    /// Compares the device clock with the server's; a gap of more than a minute is logged.
    /// </summary>
    private static void CheckUTCTime()
    {
        APIConnecter.Instance.GetServerTime(delegate (ServerState state, DateTime serverTime)
        {
            // Only a successful reply that differs by more than one minute, in either direction,
            // is logged. Nothing is corrected.
            if (state == ServerState.Success && Math.Abs((serverTime - DateTime.Now).TotalMinutes) > 1.0)
            {
                MyUtill.LogError("device time differs from server time: " + serverTime.ToString("o"));
            }
        });
    }

    private static void InitIapInfo()
    {
        // Fills iapInfoDic through an out parameter, replacing any earlier dictionary.
        DBManager.GetIAPInfo(out iapInfoDic);
    }

    /// <summary>
    /// The last attendance day claimed (0 before the first claim).
    /// </summary>
    public static int attendanceRewardDay
    {
        get { return UserAttendanceData.GetCurrentDay(); }
    }

    public static bool HasAttendanceReward()
    {
        return UserAttendanceData.CanGetReward();
    }

    /// <summary>
    /// The cat has news: an attendance reward waiting or a letter in the mailbox.
    /// </summary>
    public static bool CheckCatTalkbox()
    {
        // The mail check runs only when no attendance reward is waiting. A null mail list counts
        // as no mail.
        return HasAttendanceReward() || (mailIndexList != null && mailIndexList.Count > 0);
    }

    /// <summary>
    /// The returning-player event and its item; item.key names the character it is for.
    /// </summary>
    public class ComeBack
    {
        public class Item
        {
            public string key = "cat";
        }

        public Item item = new Item();
    }

    public static ComeBack comeBack = new ComeBack();

    public static ScreenFader screenFader = new ScreenFader();

    /// <summary>
    /// The trader walks in from the right, hops once when happy, or dances (four hops); onComplete runs
    /// after the move.
    /// </summary>
    public static void SetTraderMove(Transform trader, TraderMove move, Action onComplete)
    {
        // Tweens already running on this transform are killed first, without completing, so an old
        // move neither competes with the new one nor fires its own completion.
        DG.Tweening.ShortcutExtensions.DOKill(trader);
        DG.Tweening.Tween tween;
        switch (move)
        {
            case TraderMove.Enter:
                Vector3 pos = trader.localPosition;
                // The trader is placed 5 units to the right, then slides back to its starting x
                // over 2 seconds.
                trader.localPosition = new Vector3(pos.x + 5f, pos.y, pos.z);
                tween = DG.Tweening.ShortcutExtensions.DOLocalMoveX(trader, pos.x, 2f);
                break;
            default:
                int hops = move == TraderMove.Dance ? 4 : 1;
                // Each hop is a rise of 0.3 over 0.25 s plus a yoyo return, so hops*2 loops end
                // where the trader began. One hop takes 0.5 s; a four-hop dance takes 2 s.
                tween = DG.Tweening.TweenSettingsExtensions.SetLoops(DG.Tweening.ShortcutExtensions.DOLocalMoveY(trader, trader.localPosition.y + 0.3f, 0.25f), hops * 2, DG.Tweening.LoopType.Yoyo);
                break;
        }
        // onComplete may be null, so the lambda checks it before calling.
        DG.Tweening.TweenSettingsExtensions.OnComplete(tween, () => { if (onComplete != null) onComplete(); });
    }

    /// <summary>
    /// The text under this localization key in the current language.
    /// </summary>
    public static string GetText(string key)
    {
        return LocalizationManager.GetText(key);
    }

    /// <summary>
    /// Texts by number from the bundled "StoreText" table: a header "id, then one column per
    /// E.Language name", then one tab-separated row per text. A missing language gives the first.
    /// </summary>
    public class Localization
    {
        private Dictionary<int, string[]> rows;
        private string[] header;

        public string GetLocalizedText(int id, E.Language language)
        {
            // The table is loaded and parsed on the first call only, then reused.
            if (rows == null)
            {
                rows = new Dictionary<int, string[]>();
                // Carriage returns are removed so that Windows line endings don't stick to the
                // last column.
                string[] lines = Resources.Load<TextAsset>("StoreText").text.Replace("\r", "").Split('\n');
                header = lines[0].Split('\t');
                // The header line is scanned too, but its first column is not a number, so only
                // rows with a numeric id are kept. A repeated id keeps the later row.
                foreach (string line in lines)
                {
                    string[] cols = line.Split('\t');
                    if (int.TryParse(cols[0], out int key))
                        rows[key] = cols;
                }
            }
            string[] row;
            if (!rows.TryGetValue(id, out row))
                return string.Empty;
            // Columns are matched by header name against E.Language. With a header of id, A,
            // Korean and a row of 7, a, b, GetLocalizedText(7, Korean) returns b. An id with no
            // row returns an empty string.
            for (int column = 1; column < header.Length && column < row.Length; column++)
            {
                E.Language columnLanguage;
                if (Enum.TryParse(header[column], out columnLanguage) && columnLanguage == language)
                    return row[column];
            }
            // When no column matches, the first text column is used, or empty text when the row
            // has only an id.
            return row.Length > 1 ? row[1] : string.Empty;
        }
    }

    public static Localization localization = new Localization();
}
