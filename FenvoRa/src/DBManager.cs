/*
 * Moves game data between an SQLite database and the in-memory state held by DataManager and other
 * managers. At startup, InitDB copies the bundled table data into the database. It refreshes the
 * read-only catalogue tables on every run but creates player tables only when they are absent.
 * Each load method opens a short-lived Client, reads rows or key/value pairs and fills DataManager
 * fields, inserting default rows for any catalogue entry the player tables lack; save methods
 * write in-memory values back. A worker thread and SynchronizationCoroutine exchange the save
 * table with the server, using the static syncStr field as their hand-off.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using UnityEngine;
using static GameManager;
using static Mail;
using System.Collections;
using System.Collections.Generic;
using static MissionManager;
using static HarpoonGun;
using static Fish;
using System.Security.Cryptography;
using JalvoNor.SQLite;
using Newtonsoft.Json;
using FenvoRa.SDK;
using TextType = E.TextType;
using ResourceType = E.ResourceType;
using CostumeType = E.CostumeType;
using TutorialState = E.TutorialState;
using IAPItem = E.IAPItem;
using FishType = E.FishType;
using Text = DataManager.Text;

public static class DBManager
{
    /// <summary>
    /// Catalogue tables: InitDB drops and recopies each of these on every start, so any change made
    /// to them inside the database does not survive a restart.
    /// </summary>
    const string FISHINFO_TABLE = "FishInfoTable";
    public const string TEXT_TABLE = "TextTable";
    const string HARPOONINFO_TABLE = "HarpoonInfoTable";
    const string STAGE_TABLE = "StageTable";
    const string WAVE_TABLE = "WaveTable";
    const string MAIL_TABLE = "MailTable";
    const string IAP_TABLE = "IAPTable";
    const string COSTUMEINFO_TABLE = "CostumeInfoTable";
    const string AQUA_DECO_TABLE = "AquaDecoTable";
    const string AQUA_BG_TABLE = "AquaBgTable";
    const string AQUA_BOOST_TABLE = "AquaBoostTable";
    const string AQUA_LEVEL_TABLE = "AquaLevelTable";

    /// <summary>
    /// Player tables: InitDB creates each of these only when it is absent, so their rows persist
    /// between runs.
    /// </summary>
    const string SAVE_TABLE = "SaveTable";
    const string HARPOON_TABLE = "HarpoonTable";
    const string CONSUMABLEITEM_TABLE = "ConsumableItemTable";
    const string FISHCOLLECTION_TABLE = "FishCollectionTable";
    const string TUTORIAL_TABLE = "TutorialTable";
    const string MISSION_TABLE = "MissionTable";
    const string COSTUME_TABLE = "CostumeTable";
    const string ATTENDANCE_TABLE = "UserAttendanceTable";
    const string AQUARIUM_SAVE_TABLE = "AquariumSaveTable";
    /// <summary>
    /// Key of the AquariumSaveData row that holds UserAquariumData as JSON; SaveAquariumData writes
    /// it and LoadAquariumSaveData reads it back.
    /// </summary>
    const string USER_AQUARIUM_KEY = "userAquariumData";
    const string ADJUST_SAVE_TABLE = "AdjustSaveTable";
    /// <summary>
    /// InitDB refreshes these in this order, and GetAllDatas yields them ahead of
    /// writableTableArray.
    /// </summary>
    static readonly string[] readOnlyTableArray = new string[]
    {
        FISHINFO_TABLE,
        TEXT_TABLE,
        HARPOONINFO_TABLE,
        STAGE_TABLE,
        WAVE_TABLE,
        MAIL_TABLE,
        IAP_TABLE,
        COSTUMEINFO_TABLE,
        AQUA_DECO_TABLE,
        AQUA_BG_TABLE,
        AQUA_BOOST_TABLE,
        AQUA_LEVEL_TABLE,
    };
    static readonly string[] writableTableArray = new string[]
    {
        SAVE_TABLE,        
        HARPOON_TABLE,
        CONSUMABLEITEM_TABLE,
        FISHCOLLECTION_TABLE,
        TUTORIAL_TABLE,
        MISSION_TABLE,
        COSTUME_TABLE,
        ATTENDANCE_TABLE,
        AQUARIUM_SAVE_TABLE,
        ADJUST_SAVE_TABLE,
    };        
    
    const string TOTAL_PURCHASE_COUNT = "total_purchase_count";
    const string TOTAL_SPENT_CASH = "total_spent_cash";

    /// <summary>
    /// Chooses the server call made in Run: true selects SyncServerSave and false selects
    /// SaveServerSave. It must be set before StartThread, because the worker reads it.
    /// </summary>
    static bool m_isSync;
    /// <summary>
    /// Reset to false each time StartThread launches a new worker.
    /// </summary>
    static bool m_IsDone;
    /// <summary>
    /// Holds the same Thread object as m_Thread, stored as object.
    /// </summary>
    static object m_Handle;
    static Thread m_Thread;
    /// <summary>
    /// Null means the worker has not answered yet. StartThread resets it to null, and
    /// SynchronizationCoroutine polls it once per frame.
    /// </summary>
    public static string syncStr;
    public static bool IsDone
    {
        get { return m_IsDone; }
        set { m_IsDone = value; }
    }

    /// <summary>
    /// Unity calls this once at startup. It lists the existing tables from sqlite_master, then
    /// rebuilds each read-only table that exists from DBUtil's data; a read-only table that is not
    /// found only logs a warning and is not created. Player tables are copied only when missing, so
    /// existing saves are kept.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    public static void InitDB()
    {
        using (Client db = new Client())
        {
            // Read once before any drop, so both loops test which tables existed when the method
            // began.
            List<string> tblList = db.Statement.GetDataTable("sqlite_master", new string[] { "name" }, "type = \"table\"");

            for (int i = 0; i < readOnlyTableArray.Length; ++i)
            {
                string tableName = readOnlyTableArray[i];
                bool isTable = tblList.Any(x => x == tableName);
                if (!isTable)
                {
                    Debug.LogWarningFormat("Table \"{0}\" Load Fail!!", tableName);
                    continue;
                }

                // The stored copy is dropped and replaced by the bundled data, so each start
                // begins from the shipped catalogue.
                db.Statement.DropTable(tableName);
                DataTable dataTable = DBUtil.GetDataTable(string.Format("{0}", tableName));
                db.Statement.CopyDataTable(dataTable, string.Format("{0}", tableName));
            }

            for (int i = 0; i < writableTableArray.Length; ++i)
            {
                // Present tables are skipped, so the drop and copy below run only for a table that
                // did not exist yet.
                string tableName = writableTableArray[i];
                bool isTable = tblList.Any(x => x == tableName);
                if (isTable)
                {
                    continue;
                }

                db.Statement.DropTable(tableName);
                DataTable dataTable = DBUtil.GetDataTable(string.Format("{0}", tableName));
                db.Statement.CopyDataTable(dataTable, string.Format("{0}", tableName));
            }
        }
    }

    /// <summary>
    /// Deferred LINQ: DBUtil.GetDataTable runs only as the sequence is enumerated, once per table
    /// per enumeration, with the read-only tables first.
    /// </summary>
    public static IEnumerable<DataTable> GetAllDatas()
    {
        return readOnlyTableArray.Concat(writableTableArray).Select(x => DBUtil.GetDataTable(x));
    }

    /// <summary>
    /// Fills DataManager from the player tables in a fixed order. The harpoon, consumable and
    /// collection loads index DataManager catalogues (dicHarpoonInfo, dicConsumableItemInfo,
    /// dicCollectionInfo, allFishDatas), so those must be loaded first. Costume and attendance
    /// loads use Dictionary.Add, and the collection load appends to a list, so this is meant to run
    /// once per session.
    /// </summary>
    public static void LoadData()
    {
        LoadUserData();
        LoadHarpoonStatus();
        LoadConsumableItem();
        LoadCollectionInfos();
        LoadCostumeData();
        LoadMission(out DateTime missionTime, out int targetFish, out int targetCount, out int currentCount, out int acceptDay, out ResourceType rewardType);
        LoadUserAttendance();
        LoadAquariumSaveData();
        LoadAdjustData();
    }

    /// <summary>
    /// Writes the main player state. Missions, costumes, tutorial state and attendance have their
    /// own save methods and are not written here.
    /// </summary>
    public static void SaveData()
    {
        SaveUserData();
        SaveHarpoonStatus();
        SaveConsumableItem();
        SaveCollectionInfos();
        SaveAdjustData();
        SaveAquariumData();
    }

    /// <summary>
    /// Reads the Day, AirTank and Money rows of the key/value save table. If GetValue yields null,
    /// Convert.ToInt32 gives 0; a non-numeric string throws FormatException.
    /// </summary>
    public static void LoadUserData()
    {
        using (Client db = new Client())
        {
            string day = db.Statement.GetValue(SAVE_TABLE, new string[] { "value" }, "key='Day'");
            DataManager.instance.saveData.day = Convert.ToInt32(day);
            string airTankLevel = db.Statement.GetValue(SAVE_TABLE, new string[] { "value" }, "key='AirTank'");
            DataManager.instance.saveData.harpoonAirLevel = Convert.ToInt32(airTankLevel);
            string moneys = db.Statement.GetValue(SAVE_TABLE, new string[] { "value" }, "key='Money'");
            DataManager.instance.saveData.money = Convert.ToInt32(moneys);
        }
    }

    /// <summary>
    /// Same key/value pattern as LoadUserData, on the adjust table's two star values.
    /// </summary>
    public static void LoadAdjustData()
    {
        using (Client db = new Client())
        {
            string stageBalanceStar = db.Statement.GetValue(ADJUST_SAVE_TABLE, new string[] { "value" }, "key='stageBalanceStar'");
            DataManager.instance.adjustData.stageBalanceStar = Convert.ToInt32(stageBalanceStar);
            string stageStarNum = db.Statement.GetValue(ADJUST_SAVE_TABLE, new string[] { "value" }, "key='stageStarNum'");
            DataManager.instance.adjustData.stageStarNum = Convert.ToInt32(stageStarNum);     
        }
    }

	/// <summary>
	/// Makes sure every harpoon id in dicHarpoonInfo has a player row, then copies each saved
	/// level, and that level's power, speed and critical, into the catalogue entry. On an empty
	/// table it inserts level 0 for every id and returns early, leaving the in-memory entries at
	/// their catalogue values. Otherwise only the missing ids get a level 0 row.
	/// </summary>
	public static void LoadHarpoonStatus()
    {
        using (Client db = new Client())
        {
            int count = db.Statement.GetValueCount(HARPOON_TABLE);

            if(0 == count)
            {
                foreach (int id in DataManager.instance.dicHarpoonInfo.Keys)
                {
                    db.Table<UserHarpoonData>().Insert(new UserHarpoonData() { id = id, level = 0 });
                }
                return;
            }
            else
            {
                foreach (int id in DataManager.instance.dicHarpoonInfo.Keys)
                {
                    UserHarpoonData userData = db.Table<UserHarpoonData>().Where(x => x.id == id).FirstOrDefault<UserHarpoonData>();

                    if (null == userData)
                    {
                        db.Table<UserHarpoonData>().Insert(new UserHarpoonData() { id = id, level = 0 });
                    }
                }
            }

            // Every saved row's id must be a key of dicHarpoonInfo, and its level must be a valid
            // index into that entry's list (filled per grade by LoadHarpoonInfos), or the lookups
            // below throw.
            IEnumerable<UserHarpoonData> data = db.Table<UserHarpoonData>().ToList();

            foreach (UserHarpoonData savedData in data)
            {
                HarpoonGun.Info s_Info = DataManager.instance.dicHarpoonInfo[savedData.id];

                s_Info.level = savedData.level;
                s_Info.point = s_Info.list[s_Info.level].power;
                s_Info.speed = s_Info.list[s_Info.level].speed;
                s_Info.critical = s_Info.list[s_Info.level].critical;
                // Stored back under its id, so the dictionary holds the updated entry whether Info
                // is a class or a struct.
                DataManager.instance.dicHarpoonInfo[savedData.id] = s_Info;
            }
        }
    }

    /// <summary>
    /// Same steps as LoadHarpoonStatus, for consumable items: an empty table gets a level 0 row for
    /// every item and returns early, otherwise only the missing items are added.
    /// </summary>
    public static void LoadConsumableItem()
    {
        using (Client db = new Client())
        {
            int count = db.Statement.GetValueCount(CONSUMABLEITEM_TABLE);

            if (0 == count)
            {
                foreach (int id in DataManager.instance.dicConsumableItemInfo.Keys)
                {
                    db.Table<UserConsumableItemData>().Insert(new UserConsumableItemData() { id = id, level = 0 });
                }
                return;
            }
            else
            {
                foreach (int id in DataManager.instance.dicConsumableItemInfo.Keys)
                {
                    UserConsumableItemData userData = db.Table<UserConsumableItemData>().Where(x => x.id == id).FirstOrDefault<UserConsumableItemData>();

                    if (null == userData)
                    {
                        db.Table<UserConsumableItemData>().Insert(new UserConsumableItemData() { id = id, level = 0});
                    }
                }
            }

            IEnumerable<UserConsumableItemData> data = db.Table<UserConsumableItemData>().ToList();

            // For each saved row, looks up the item by id and reads the active rate, duration and
            // effect value at the saved level; the level must index the item's list.
            foreach (UserConsumableItemData savedData in data)
            {
                HarpoonGun.ConsumableItem.Info s_Info = DataManager.instance.dicConsumableItemInfo[savedData.id];

                s_Info.level = savedData.level;
                s_Info.rate = s_Info.list[s_Info.level].activeRate;
                s_Info.duration = s_Info.list[s_Info.level].duration;
                s_Info.effectValue = s_Info.list[s_Info.level].effectValue;
            }
        }
    }

    /// <summary>
    /// Builds one UserCollectionData per collection level, counting how many of its fish the player
    /// has caught. Fish ids not present in any allFishDatas dictionary are skipped. When every
    /// listed fish exists, a UserFishCollection row for that level is added if it is missing, and
    /// checkLewel is raised. Entries are appended to listUserCollection, so calling this twice
    /// doubles the list.
    /// </summary>
    public static void LoadCollectionInfos()
    {
        // Flattened ids of all known fish, used to skip collection entries that name unknown fish.
        List<int> allFishIds = new List<int>();
        for (int i = 0; i < DataManager.instance.allFishDatas.Count; ++i)
        {
            allFishIds.AddRange(DataManager.instance.allFishDatas[i].Keys);
        }

        using (Client db = new Client())
        {
            // dicCollectionInfo is indexed by 0 to Count-1, so its keys must run from 0 without
            // gaps or the lookup throws.
            for (int i = 0; i < DataManager.instance.dicCollectionInfo.Count; ++i)
            {
                List<int> tempIDlist = new List<int>();
                int catchedNum = 0;
                foreach (int fishID in DataManager.instance.dicCollectionInfo[i].fishIDList)
                {
                    if (!allFishIds.Contains(fishID))
                    {
                        continue;
                    }

                    tempIDlist.Add(fishID);
                    var foundFishes = db.Table<UserCatchFishList>().Where(x => x.fishId == fishID);
                    // A fish counts once, however many catch rows it has.
                    if (foundFishes.Count() > 0)
                    {
                        ++catchedNum;
                    }
                }
                
                // Example: a level listing 5 fish of which only 4 are known leaves tempIDlist at
                // 4, so no collection row is added for that level.
                if(DataManager.instance.dicCollectionInfo[i].fishIDList.Count == tempIDlist.Count)
                {
                    var foundFindishes = db.Table<UserFishCollection>().Where(x => x.level == i);
                    if (foundFindishes.Count() == 0)
                    {
                        db.Table<UserFishCollection>().Insert(new UserFishCollection() { level = i });
                        DataManager.instance.checkLewel = true;
                    }
                }
                
                CollectionInfo data = DataManager.instance.dicCollectionInfo[i];
                UserCollectionData userData = new UserCollectionData();
                userData.level = data.level;
                userData.catchedCount = catchedNum;
               
                // The list position equals i only if listUserCollection was empty before the loop;
                // SaveCollectionInfos and SaveCatchFish index it by level.
                DataManager.instance.listUserCollection.Add(userData);
            }      
            
        }
    }

    /// <summary>
    /// The same steps run for each costume kind (cap, suit, fin, glove). If the kind has no rows,
    /// every costume gets a default row; otherwise missing costumes are added. A new row of an
    /// always-enabled costume is stored acquired, and each costume is put in the matching save
    /// dictionary.
    /// </summary>
    public static void LoadCostumeData()
    {
        using (Client db = new Client())
        {
            IEnumerable<UserCostumeData> costumeDB;
            // The number of rows of this kind decides between the first-run path and the fill-in
            // path.
            costumeDB = db.Table<UserCostumeData>().Where<UserCostumeData>(x => x.costumeType == (int)CostumeType.CAP);
            // On this first-run path every costume gets a default row, which also goes in this kind's
            // save dictionary.
            if (costumeDB.Count() <= 0)
            {
                foreach (KeyValuePair<int, CostumeManager.Info> pair in DataManager.instance.dicCapCostumeInfo)
                {
                    UserCostumeData userCostumeData = new UserCostumeData()
                    {
                        costumeType = (int)CostumeType.CAP,
                        dataKey = pair.Key,
                        is_acquired = 0,
                        is_equipped = 0,
                        animation = 0,
                        enabled = 0,
                        is_new = 1
                    };

                    // ALWAYS costumes start owned, enabled and not marked new; all others start
                    // unowned with is_new set to 1.
                    if (pair.Value.enabled == (int)CostumeManager.Enable.ALWAYS)
                    {
                        userCostumeData.is_acquired = 1;
                        userCostumeData.enabled = (int)CostumeManager.Enable.ALWAYS;
                        userCostumeData.is_new = 0;
                    }

                    db.Table<UserCostumeData>().Insert(userCostumeData);

                    // Dictionary.Add throws on a key already present, so capCostumeDic must be
                    // empty before this load.
                    DataManager.instance.saveData.capCostumeDic.Add(pair.Key, userCostumeData);
                }
            }
            else
            {
                foreach (KeyValuePair<int, CostumeManager.Info> pair in DataManager.instance.dicCapCostumeInfo)
                {
                    // Looks up this costume's own row by key and kind.
                    costumeDB = db.Table<UserCostumeData>().Where<UserCostumeData>(x => x.dataKey == pair.Key && x.costumeType == (int)CostumeType.CAP);

                    UserCostumeData userCostumeData;
                    if (costumeDB.Count() <= 0)
                    {
                        userCostumeData = new UserCostumeData()
                        {
                            costumeType = (int)CostumeType.CAP,
                            dataKey = pair.Key,
                            is_acquired = 0,
                            is_equipped = 0,
                            animation = 0,
                            enabled = 0,
                            is_new = 1
                        };
                        if (pair.Value.enabled == (int)CostumeManager.Enable.ALWAYS)
                        {
                            userCostumeData.is_acquired = 1;
                            userCostumeData.enabled = (int)CostumeManager.Enable.ALWAYS;
                            userCostumeData.is_new = 0;
                        }

                        db.Table<UserCostumeData>().Insert(userCostumeData);
                    }
                    else
                    {
                        // If one key and kind has several rows, the first one returned is used.
                        userCostumeData = costumeDB.FirstOrDefault();
                    }

                    DataManager.instance.saveData.capCostumeDic.Add(pair.Key, userCostumeData);
                }
            }

            // Suit: the same two paths as cap, filling suitCostumeDic.
            costumeDB = db.Table<UserCostumeData>().Where<UserCostumeData>(x => x.costumeType == (int)CostumeType.SUIT);
            if (costumeDB.Count() <= 0)
            {
                foreach (KeyValuePair<int, CostumeManager.Info> pair in DataManager.instance.dicSuitCostumeInfo)
                {
                    UserCostumeData userCostumeData = new UserCostumeData()
                    {
                        costumeType = (int)CostumeType.SUIT,
                        dataKey = pair.Key,
                        is_acquired = 0,
                        is_equipped = 0,
                        animation = 0,
                        enabled = 0,
                        is_new = 1
                    };

                    if (pair.Value.enabled == (int)CostumeManager.Enable.ALWAYS)
                    {
                        userCostumeData.is_acquired = 1;
                        userCostumeData.enabled = (int)CostumeManager.Enable.ALWAYS;
                        userCostumeData.is_new = 0;
                    }

                    db.Table<UserCostumeData>().Insert(userCostumeData);

                    DataManager.instance.saveData.suitCostumeDic.Add(pair.Key, userCostumeData);
                }
            }
            else
            {
                foreach (KeyValuePair<int, CostumeManager.Info> pair in DataManager.instance.dicSuitCostumeInfo)
                {
                    costumeDB = db.Table<UserCostumeData>().Where<UserCostumeData>(x => x.dataKey == pair.Key && x.costumeType == (int)CostumeType.SUIT);

                    UserCostumeData userCostumeData;
                    if (costumeDB.Count() <= 0)
                    {
                        userCostumeData = new UserCostumeData()
                        {
                            costumeType = (int)CostumeType.SUIT,
                            dataKey = pair.Key,
                            is_acquired = 0,
                            is_equipped = 0,
                            animation = 0,
                            enabled = 0,
                            is_new = 1
                        };
                        if (pair.Value.enabled == (int)CostumeManager.Enable.ALWAYS)
                        {
                            userCostumeData.is_acquired = 1;
                            userCostumeData.enabled = (int)CostumeManager.Enable.ALWAYS;
                            userCostumeData.is_new = 0;
                        }

                        db.Table<UserCostumeData>().Insert(userCostumeData);
                    }
                    else
                    {
                        userCostumeData = costumeDB.FirstOrDefault();
                    }

                    DataManager.instance.saveData.suitCostumeDic.Add(pair.Key, userCostumeData);
                }
            }

            // Fin: the same two paths as cap, filling finCostumeDic.
            costumeDB = db.Table<UserCostumeData>().Where<UserCostumeData>(x => x.costumeType == (int)CostumeType.FIN);
            if (costumeDB.Count() <= 0)
            {
                foreach (KeyValuePair<int, CostumeManager.Info> pair in DataManager.instance.dicFinCostumeInfo)
                {
                    UserCostumeData userCostumeData = new UserCostumeData()
                    {
                        costumeType = (int)CostumeType.FIN,
                        dataKey = pair.Key,
                        is_acquired = 0,
                        is_equipped = 0,
                        animation = 0,
                        enabled = 0,
                        is_new = 1
                    };

                    if (pair.Value.enabled == (int)CostumeManager.Enable.ALWAYS)
                    {
                        userCostumeData.is_acquired = 1;
                        userCostumeData.enabled = (int)CostumeManager.Enable.ALWAYS;
                        userCostumeData.is_new = 0;
                    }

                    db.Table<UserCostumeData>().Insert(userCostumeData);

                    DataManager.instance.saveData.finCostumeDic.Add(pair.Key, userCostumeData);
                }
            }
            else
            {
                foreach (KeyValuePair<int, CostumeManager.Info> pair in DataManager.instance.dicFinCostumeInfo)
                {
                    costumeDB = db.Table<UserCostumeData>().Where<UserCostumeData>(x => x.dataKey == pair.Key && x.costumeType == (int)CostumeType.FIN);

                    UserCostumeData userCostumeData;
                    if (costumeDB.Count() <= 0)
                    {
                        userCostumeData = new UserCostumeData()
                        {
                            costumeType = (int)CostumeType.FIN,
                            dataKey = pair.Key,
                            is_acquired = 0,
                            is_equipped = 0,
                            animation = 0,
                            enabled = 0,
                            is_new = 1
                        };
                        if (pair.Value.enabled == (int)CostumeManager.Enable.ALWAYS)
                        {
                            userCostumeData.is_acquired = 1;
                            userCostumeData.enabled = (int)CostumeManager.Enable.ALWAYS;
                            userCostumeData.is_new = 0;
                        }

                        db.Table<UserCostumeData>().Insert(userCostumeData);
                    }
                    else
                    {
                        userCostumeData = costumeDB.FirstOrDefault();
                    }

                    DataManager.instance.saveData.finCostumeDic.Add(pair.Key, userCostumeData);
                }
            }

            // Glove: the same two paths as cap, filling gloveCostumeDic.
            costumeDB = db.Table<UserCostumeData>().Where<UserCostumeData>(x => x.costumeType == (int)CostumeType.GLOVE);
            if (costumeDB.Count() <= 0)
            {
                foreach (KeyValuePair<int, CostumeManager.Info> pair in DataManager.instance.dicGloveCostumeInfo)
                {
                    UserCostumeData userCostumeData = new UserCostumeData()
                    {
                        costumeType = (int)CostumeType.GLOVE,
                        dataKey = pair.Key,
                        is_acquired = 0,
                        is_equipped = 0,
                        animation = 0,
                        enabled = 0,
                        is_new = 1
                    };

                    if (pair.Value.enabled == (int)CostumeManager.Enable.ALWAYS)
                    {
                        userCostumeData.is_acquired = 1;
                        userCostumeData.enabled = (int)CostumeManager.Enable.ALWAYS;
                        userCostumeData.is_new = 0;
                    }

                    db.Table<UserCostumeData>().Insert(userCostumeData);

                    DataManager.instance.saveData.gloveCostumeDic.Add(pair.Key, userCostumeData);
                }
            }
            else
            {
                foreach (KeyValuePair<int, CostumeManager.Info> pair in DataManager.instance.dicGloveCostumeInfo)
                {
                    costumeDB = db.Table<UserCostumeData>().Where<UserCostumeData>(x => x.dataKey == pair.Key && x.costumeType == (int)CostumeType.GLOVE);

                    UserCostumeData userCostumeData;
                    if (costumeDB.Count() <= 0)
                    {
                        userCostumeData = new UserCostumeData()
                        {
                            costumeType = (int)CostumeType.GLOVE,
                            dataKey = pair.Key,
                            is_acquired = 0,
                            is_equipped = 0,
                            animation = 0,
                            enabled = 0,
                            is_new = 1
                        };
                        if (pair.Value.enabled == (int)CostumeManager.Enable.ALWAYS)
                        {
                            userCostumeData.is_acquired = 1;
                            userCostumeData.enabled = (int)CostumeManager.Enable.ALWAYS;
                            userCostumeData.is_new = 0;
                        }

                        db.Table<UserCostumeData>().Insert(userCostumeData);
                    }
                    else
                    {
                        userCostumeData = costumeDB.FirstOrDefault();
                    }

                    DataManager.instance.saveData.gloveCostumeDic.Add(pair.Key, userCostumeData);
                }
            }
        }
    }

    /// <summary>
    /// Stores the text rows of one type in the matching DataManager field. AWAKENING fills
    /// achievementMainTextData, and SHOP, HOME and ERROR fill the title-prefixed fields. A type
    /// with no case is queried and the result dropped.
    /// </summary>
    public static void LoadTextData(TextType type)
    {
        using (Client db = new Client())
        {
            IEnumerable<Text.Info> textDB = db.Table<Text.Info>().Where(x => x.type == (int)type);

            switch (type)
            {
                case TextType.BOOST:
                    DataManager.instance.boostTextData = textDB;
                    break;
                case TextType.FISH:
                    DataManager.instance.fishTextData = textDB;
                    break;
                case TextType.HARPOON:
                    DataManager.instance.harpoonTextData = textDB;
                    break;
                case TextType.QUEST:
                    DataManager.instance.questTextData = textDB;
                    break;
                case TextType.TUTOTIAL:
                    DataManager.instance.tutorialTextData = textDB;
                    break;
                case TextType.MAIL:
                    DataManager.instance.mailTextData = textDB;
                    break;
                case TextType.GRADE:
                    DataManager.instance.gradeTextData = textDB;
                    break;
                case TextType.SPECIES:
                    DataManager.instance.speciesTextData = textDB;
                    break;
                case TextType.ACHIEVEMENT:
                    DataManager.instance.achievementTextData = textDB;
                    break;
                case TextType.AWAKENING:
                    DataManager.instance.achievementMainTextData = textDB;
                    break;
                case TextType.ATTENDANCE:
                    DataManager.instance.attendanceTextData = textDB;
                    break;
                case TextType.SUBTITLE:
                    DataManager.instance.subTitleTextData = textDB;
                    break;
                case TextType.STAGE:
                    DataManager.instance.stageTextData = textDB;
                    break;
                case TextType.TITLE:
                    DataManager.instance.titleTextData = textDB;
                    break;
                case TextType.SHOP:
                    DataManager.instance.titleShopTextData = textDB;
                    break;
                case TextType.HOME:
                    DataManager.instance.titleHomeTextData = textDB;
                    break;
                case TextType.ERROR:
                    DataManager.instance.titleErrorTextData = textDB;
                    break;
				case TextType.COSTUME:
                    DataManager.instance.costumeTextData = textDB;
                    break;
                default:
                    break;
            }
            
        }
    }

    /// <summary>
    /// Reads six mission keys. missionTime goes through DateTime.Parse, which throws on a null or
    /// unparsable string; the numeric keys use Convert.ToInt32, so a null value becomes 0. The
    /// reward integer is cast to ResourceType without a range check.
    /// </summary>
    public static void LoadMission(out DateTime missionTime, out int targetFish, out int targetCount, out int currentCount, out int acceptDay, out ResourceType rewardType)
    {
        using (Client db = new Client())
        {
            string time = db.Statement.GetValue(MISSION_TABLE, new string[] { "value" }, "key='missionTime'");
            missionTime = DateTime.Parse(time);

            string fishType = db.Statement.GetValue(MISSION_TABLE, new string[] { "value" }, "key='fishHaveToCatch'");
            targetFish = Convert.ToInt32(fishType);

            string targetFishCount = db.Statement.GetValue(MISSION_TABLE, new string[] { "value" }, "key='howManyFishHaveToCatch'");
            targetCount = Convert.ToInt32(targetFishCount);

            string fishCount = db.Statement.GetValue(MISSION_TABLE, new string[] { "value" }, "key='currentCatchedFish'");
            currentCount = Convert.ToInt32(fishCount);

            string day = db.Statement.GetValue(MISSION_TABLE, new string[] { "value" }, "key='missionAcceptDay'");
            acceptDay = Convert.ToInt32(day);

            string reward = db.Statement.GetValue(MISSION_TABLE, new string[] { "value" }, "key='missionReward'");
            rewardType = (ResourceType)Convert.ToInt32(reward);
        }
    }

    /// <summary>
    /// Adds a default row for every decoration, background and collection level that the player
    /// tables lack, then restores UserAquariumData from its JSON row. New decoration and background
    /// rows are stored with the IS_ACQUIRED data type.
    /// </summary>
    public static void LoadAquariumSaveData()
    {
        using (Client client = new Client())
        {
            foreach (int itemId in DataManager.instance.dicAquariumDecoData.Keys)
            {
                UserAquariumDecoData userData = client.Table<UserAquariumDecoData>().Where(decoItem => decoItem.decoID == itemId).FirstOrDefault<UserAquariumDecoData>();

                if (null == userData)
                {
                    client.Table<UserAquariumDecoData>().Insert(new UserAquariumDecoData() { decoID = itemId, userSavedDataType = (int)UserAquariumDataType.IS_ACQUIRED });
                }
            }

            foreach (int itemId in DataManager.instance.dicAquariumBgData.Keys)
            {
                UserAquariumBgData userData = client.Table<UserAquariumBgData>().Where(bgItem => bgItem.bgID == itemId).FirstOrDefault<UserAquariumBgData>();

                if (null == userData)
                {
                    client.Table<UserAquariumBgData>().Insert(new UserAquariumBgData() { bgID = itemId, userSavedDataType = (int)UserAquariumDataType.IS_ACQUIRED });
                }
            }

            foreach (int collectionId in DataManager.instance.dicAquariumCollectionData.Keys)
            {
                UserAquariumFishCollectionData userData = client.Table<UserAquariumFishCollectionData>().Where(collection => collection.level == collectionId).FirstOrDefault<UserAquariumFishCollectionData>();

                if (null == userData)
                {
                    client.Table<UserAquariumFishCollectionData>().Insert(new UserAquariumFishCollectionData() { level = collectionId });
                }
            }

            AquariumSaveData userRow = client.Table<AquariumSaveData>().Where(x => x.key == USER_AQUARIUM_KEY).FirstOrDefault<AquariumSaveData>();
            // With no row the instance becomes null, and SaveAquariumData then writes no user row
            // either.
            UserAquariumData.Instance = userRow != null ? JsonConvert.DeserializeObject<UserAquariumData>(userRow.value) : null;
        }
    }
    
    /// <summary>
    /// Copies the whole boost table into a list while the Client is still open.
    /// </summary>
    public static List<AquariumBoostRawData> LoadAquaBoostDatas()
    {
        using (Client db = new Client())
        {
            IEnumerable<AquariumBoostRawData> dataEnum = db.Table<AquariumBoostRawData>();
            List<AquariumBoostRawData> dataList = new List<AquariumBoostRawData>(dataEnum);
            return dataList;
        }
    }
    
    /// <summary>
    /// Returns every level row sorted by level in ascending order. List.Sort is unstable, so rows
    /// with equal levels have no guaranteed order.
    /// </summary>
    public static List<AquariumLevelRawData> LoadAquaLevelDatas()
    {
        using (Client db = new Client())
        {
            IEnumerable<AquariumLevelRawData> levelDB = db.Table<AquariumLevelRawData>();
            List<AquariumLevelRawData> list = new List<AquariumLevelRawData>(levelDB);
            
            list.Sort(delegate (AquariumLevelRawData x, AquariumLevelRawData y)
            {
                return x.level.CompareTo(y.level);
            });

            return list;
        }
    }

    /// <summary>
    /// Clears the save table and rewrites only these three keys, so any other key in SAVE_TABLE is
    /// removed. These are the keys read by LoadUserData, GetCurrentDay, GetMoney and
    /// GetAirtankLevel.
    /// </summary>
    public static void SaveUserData()
    {
        using (Client db = new Client())
        {
            db.Table<SaveData>().Clear();
            db.Insert(new SaveData() { key = "Day", value = DataManager.instance.saveData.day.ToString() });
            db.Insert(new SaveData() { key = "AirTank", value = DataManager.instance.saveData.harpoonAirLevel.ToString() });
            db.Insert(new SaveData() { key = "Money", value = DataManager.instance.saveData.money.ToString() });
        }
    }

    /// <summary>
    /// Clears the adjust table and rewrites the two keys that LoadAdjustData reads.
    /// </summary>
    public static void SaveAdjustData()
    {
        using (Client db = new Client())
        {
            db.Table<AdjustSaveData>().Clear();
            db.Insert(new AdjustSaveData() { key = "stageBalanceStar", value = DataManager.instance.adjustData.stageBalanceStar.ToString() });
            db.Insert(new AdjustSaveData() { key = "stageStarNum", value = DataManager.instance.adjustData.stageStarNum.ToString() });
        }
    }

    /// <summary>
    /// Replaces the whole aquarium table. It writes the fish id list, then one position row per
    /// fish controller keyed by its Unity instance id as text, then the user aquarium JSON if an
    /// instance exists.
    /// </summary>
    public static void SaveAquariumData()
    {
        using (Client db = new Client())
        {
            db.Table<AquariumSaveData>().Clear();
            db.Insert(new AquariumSaveData() { key = "fishIds", value = AquariumManager.instance.GetAquariumFishIds() });
            IEnumerable<AquariumFishController> elements = AquariumManager.instance.GetAquariumFishControllerElements();
            foreach (AquariumFishController controller in elements)
            {
                db.Insert(new AquariumSaveData() { key = controller.GetInstanceID().ToString(), value = controller.GetUserFishPositionJsonString() });
            }
            if (UserAquariumData.Instance != null)
            {
                db.Insert(new AquariumSaveData() { key = USER_AQUARIUM_KEY, value = JsonConvert.SerializeObject(UserAquariumData.Instance) });
            }
        }
    }
    
    /// <summary>
    /// Takes the id list from DBUtil's bundled table data rather than from the database. It then
    /// updates each row's level from dicHarpoonInfo inside one transaction. An id missing from
    /// dicHarpoonInfo throws KeyNotFoundException before the commit is reached.
    /// </summary>
    public static void SaveHarpoonStatus()
    {
        DataTable data = DBUtil.GetDataTable(string.Format("{0}", HARPOON_TABLE));

        using (Client db = new Client())
        {
            db.ExecuteBegin();

            foreach (DataRow row in data.Rows)
            {
                int id = int.Parse(row["id"].ToString());

                HarpoonGun.Info h_Info = DataManager.instance.dicHarpoonInfo[id];

                db.UpdateValue(HARPOON_TABLE, new string[] { "level" }, new object[] { h_Info.level }, "id = " + id);
            }

            db.ExecuteCommit();
        }
    }

    /// <summary>
    /// Same steps as SaveHarpoonStatus, writing consumable item levels from dicConsumableItemInfo.
    /// </summary>
    public static void SaveConsumableItem()
    {
        DataTable data = DBUtil.GetDataTable(string.Format("{0}", CONSUMABLEITEM_TABLE));

        using (Client db = new Client())
        {
            db.ExecuteBegin();

            foreach (DataRow row in data.Rows)
            {
                int id = int.Parse(row["id"].ToString());

                HarpoonGun.ConsumableItem.Info c_Info = DataManager.instance.dicConsumableItemInfo[id];

                db.UpdateValue(CONSUMABLEITEM_TABLE, new string[] { "level" }, new object[] { c_Info.level }, "id = " + id);
            }

            db.ExecuteCommit();
        }
    }

    /// <summary>
    /// For each level row in the bundled collection table, writes catched_count from
    /// listUserCollection[level]. Each level is used as a list index, so it must be below the list
    /// count.
    /// </summary>
    public static void SaveCollectionInfos()
    {
        DataTable data = DBUtil.GetDataTable(string.Format("{0}", FISHCOLLECTION_TABLE));

        using (Client db = new Client())
        {
            db.ExecuteBegin();

            foreach (DataRow row in data.Rows)
            {
                int level = int.Parse(row["level"].ToString());
                UserCollectionData collectionData = DataManager.instance.listUserCollection[level];

                db.UpdateValue(FISHCOLLECTION_TABLE, new string[] { "catched_count" }, new object[] { collectionData.catchedCount }, "level = " + level);
            }

            db.ExecuteCommit();
        }
    }

    /// <summary>
    /// Updates the six mission keys in one transaction. missionTime is passed as MissionManager
    /// holds it, and LoadMission reads it back with DateTime.Parse.
    /// </summary>
    public static void SaveMission()
    {
        using (Client db = new Client())
        {            
            db.ExecuteBegin();
            db.UpdateValue(MISSION_TABLE, new string[] { "value" }, new object[] { MissionManager.instance.missionTime }, "key='missionTime'");
            db.UpdateValue(MISSION_TABLE, new string[] { "value" }, new object[] { MissionManager.instance.targetFish }, "key='fishHaveToCatch'");
            db.UpdateValue(MISSION_TABLE, new string[] { "value" }, new object[] { MissionManager.instance.targetCount }, "key='howManyFishHaveToCatch'");
            db.UpdateValue(MISSION_TABLE, new string[] { "value" }, new object[] { MissionManager.instance.currentCount }, "key='currentCatchedFish'");
            db.UpdateValue(MISSION_TABLE, new string[] { "value" }, new object[] { MissionManager.instance.acceptDay }, "key='missionAcceptDay'");
            db.UpdateValue(MISSION_TABLE, new string[] { "value" }, new object[] { (int)MissionManager.instance.rewardType }, "key='missionReward'");
            db.ExecuteCommit();
        }
    }

    /// <summary>
    /// Writes every costume of all four kinds from the save dictionaries. Each row goes through the
    /// private overload, which opens its own Client for the update.
    /// </summary>
    public static void SaveCostumeData()
    {
        using (Client db = new Client())
        {
            db.ExecuteBegin();

            foreach (KeyValuePair<int, UserCostumeData> keyValuePair in DataManager.instance.saveData.capCostumeDic)
            {
                SaveCostumeData(keyValuePair.Value);
            }

            foreach (KeyValuePair<int, UserCostumeData> keyValuePair in DataManager.instance.saveData.suitCostumeDic)
            {
                SaveCostumeData(keyValuePair.Value);
            }

            foreach (KeyValuePair<int, UserCostumeData> keyValuePair in DataManager.instance.saveData.finCostumeDic)
            {
                SaveCostumeData(keyValuePair.Value);
            }

            foreach (KeyValuePair<int, UserCostumeData> keyValuePair in DataManager.instance.saveData.gloveCostumeDic)
            {
                SaveCostumeData(keyValuePair.Value);
            }

            db.ExecuteCommit();
        }
    }

    /// <summary>
    /// Writes the costumes of one kind only; any CostumeType other than the four listed writes
    /// nothing.
    /// </summary>
    public static void SaveCostumeData(CostumeType costumeType)
    {
        using (Client db = new Client())
        {
            db.ExecuteBegin();

            switch (costumeType)
            {
                case CostumeType.CAP:
                    foreach (KeyValuePair<int, UserCostumeData> keyValuePair in DataManager.instance.saveData.capCostumeDic)
                    {
                        SaveCostumeData(keyValuePair.Value);
                    }
                    break;
                case CostumeType.SUIT:
                    foreach (KeyValuePair<int, UserCostumeData> keyValuePair in DataManager.instance.saveData.suitCostumeDic)
                    {
                        SaveCostumeData(keyValuePair.Value);
                    }
                    break;
                case CostumeType.FIN:
                    foreach (KeyValuePair<int, UserCostumeData> keyValuePair in DataManager.instance.saveData.finCostumeDic)
                    {
                        SaveCostumeData(keyValuePair.Value);
                    }
                    break;
                case CostumeType.GLOVE:
                    foreach (KeyValuePair<int, UserCostumeData> keyValuePair in DataManager.instance.saveData.gloveCostumeDic)
                    {
                        SaveCostumeData(keyValuePair.Value);
                    }
                    break;
                default:
                    break;
            }

            db.ExecuteCommit();
        }
    }

    /// <summary>
    /// Updates the row that matches the costume's kind and key, setting its flags. The condition is
    /// built by joining the two integer values into the SQL text. No row is inserted when none
    /// matches.
    /// </summary>
    private static void SaveCostumeData(UserCostumeData userCostumeData)
    {
        using (Client db = new Client())
        {
            db.UpdateValue
            (
                COSTUME_TABLE,
                new string[]
                {
                    "dataKey",
                    "is_acquired",
                    "is_equipped",
                    "is_new",
                    "animation",
                    "enabled"
                },
                new object[]
                {
                    userCostumeData.dataKey,
                    userCostumeData.is_acquired,
                    userCostumeData.is_equipped,
                    userCostumeData.is_new,
                    userCostumeData.animation,
                    userCostumeData.enabled
                },
                "costumeType = " + userCostumeData.costumeType + " AND " +
                "dataKey = " + userCostumeData.dataKey
            );
        }
    }

    /// <summary>
    /// 현재 날짜를 받아옵니다.
    /// </summary>
    /// <returns>현재 날짜들</returns>
    public static int GetCurrentDay()
    {
        // int.Parse throws on a missing or non-numeric value, unlike the Convert.ToInt32 used by
        // LoadUserData.
        using (Client db = new Client())
        {
            string currentDay = db.Statement.GetValue(SAVE_TABLE, new string[] { "value" }, "key='Day'");
            return int.Parse(currentDay);
        }
    }

    /// <summary>
    /// Writes the database only: DataManager.saveData.day is left unchanged, unlike in SetMoney and
    /// SetAirtankLevel.
    /// </summary>
    public static void SetCurrentDay(int day)
    {
        using (Client client = new Client())
        {
            client.UpdateValue(SAVE_TABLE, new string[] { "value" }, new object[] { day.ToString() }, "key = 'Day'");
        }
    }
    
    /// <summary>
    /// Reads the stored value, not DataManager's copy; the two match only after a SetMoney or save.
    /// </summary>
    public static int GetMoney()
    {
        using (Client db = new Client())
        {
            string money = db.Statement.GetValue(SAVE_TABLE, new string[] { "value" }, "key='Money'");
            return int.Parse(money);
        }
    }

    /// <summary>
    /// Negative amounts are clamped to 0, so -50 is stored as 0; memory and database are then
    /// updated together.
    /// </summary>
    public static void SetMoney(int money)
    {
        using (Client db = new Client())
        {
            if (money < 0)
            {
                money = 0;
            }

            DataManager.instance.saveData.money = money;
            db.UpdateValue(SAVE_TABLE, new string[] { "value" }, new object[] { money }, "key = 'Money'");
        }
    }
   
    public static int GetAirtankLevel()
    {
        using (Client db = new Client())
        {
            string airTankLevel = db.Statement.GetValue(SAVE_TABLE, new string[] { "value" }, "key='AirTank'");
            return Convert.ToInt32(airTankLevel);
        }
    }

    /// <summary>
    /// Updates memory and database together; unlike SetMoney, the level is not clamped.
    /// </summary>
    public static void SetAirtankLevel(int level)
    {
        using (Client db = new Client())
        {
            DataManager.instance.saveData.harpoonAirLevel = level;
            db.UpdateValue(SAVE_TABLE, new string[] { "value" }, new object[] { level }, "key = 'AirTank'");
        }
    }

    /// <summary>
    /// Maps every fish row by id; Dictionary.Add throws if two rows share an id.
    /// </summary>
    public static void LoadFishInfos(out Dictionary<int, Fish.Info> list)
    {
        using(Client db = new Client())
        {
            IEnumerable<Fish.Info> fishDB = db.Table<Fish.Info>();
            list = new Dictionary<int, Fish.Info>();
            foreach (Fish.Info fish in fishDB)
            {
                list.Add(fish.id, fish);
            }
        }
    }

    /// <summary>
    /// Builds a Fish.Info from a raw DataRow by column name, using int.Parse, float.Parse or
    /// Enum.Parse for each column. Enum.Parse accepts either the name or the numeric text. A
    /// missing column or an unparsable value throws.
    /// </summary>
    private static Fish.Info GetFishDataFromRow(DataRow row, int i)
    {
        Fish.Info s_FishInfo = new Fish.Info(int.Parse(row["id"].ToString()), i);

        s_FishInfo.fishType = (FishType)Enum.Parse(typeof(FishType), row["type"].ToString());
        s_FishInfo.assetName = row["assetname"].ToString();
        s_FishInfo.habit = (HabitType)Enum.Parse(typeof(HabitType), row["habit"].ToString());
        s_FishInfo.level = int.Parse(row["level"].ToString());
        s_FishInfo.hp = int.Parse(row["hp"].ToString());
        s_FishInfo.hpBar = row["hpBar"].ToString();
        s_FishInfo.mass = int.Parse(row["mass"].ToString());
        s_FishInfo.defence = int.Parse(row["defence"].ToString());
        s_FishInfo.resistance = float.Parse(row["resistance"].ToString());
        s_FishInfo.speed = float.Parse(row["speed"].ToString());
        s_FishInfo.minDist = float.Parse(row["search_min"].ToString());
        s_FishInfo.maxDist = float.Parse(row["search_max"].ToString());
        s_FishInfo.growthTerm = int.Parse(row["growth_time"].ToString());
        s_FishInfo.saleCost = float.Parse(row["sale_cost"].ToString());
        s_FishInfo.value = int.Parse(row["value"].ToString());
        s_FishInfo.orbit = float.Parse(row["orbit"].ToString());
        s_FishInfo.offsetY = float.Parse(row["offsetY"].ToString());
        s_FishInfo.weak = float.Parse(row["weak"].ToString());
        s_FishInfo.counter = float.Parse(row["counter"].ToString());
        s_FishInfo.backboard = float.Parse(row["backboard"].ToString());
        s_FishInfo.minDmgMexT = float.Parse(row["minDmgMaxT"].ToString());

        return s_FishInfo;
    }

    /// <summary>
    /// Builds one aquarium entry per fish row, copying the fields the aquarium uses, with price
    /// cast to int. fishInfo keeps the whole row for any field that is not copied.
    /// </summary>
    public static List<AquariumFishRawData> LoadAquariumFishRawDatas()
    {
        List<AquariumFishRawData> rawDatas = new List<AquariumFishRawData>();
        using (Client db = new Client())
        {
            IEnumerable<Fish.Info> fishDB = db.Table<Fish.Info>();
            foreach (Fish.Info fach in fishDB)
            {
                AquariumFishRawData rawData = new AquariumFishRawData();
                rawData.id = fach.id; //물고기 아이디
                rawData.assetName = fach.assetName; // 에셋 프리팹 이름

                rawData.fishType = (int)fach.fishType; // 일반어, 보스, NOT_FISH
                rawData.habit = (int)fach.habit;

                rawData.minDist = fach.minDist; // 물고기의 이펙트가 사라지기 시작하는 최소거리
                rawData.maxDist = fach.maxDist; // 물고기의 이펙트가 완전히 사라지는 최대거리
                rawData.growthTerm = fach.growthTerm; // 물고기 성장 주기
                rawData.saleCost = fach.saleCost; // 물고기 판매가격
                rawData.value = fach.value; // 물고기가 가지는 가치(현금, 도감시점에 생기는 보상에 사용됨)
                rawData.orbit = fach.orbit; // 물고기가 할퀴는 반경. 몸의 LookAt 전방에 적용됨.
                rawData.offsetY = fach.offsetY; //물고기 프리팹 Y축 오프셋 조절.
                rawData.aqua_price = (int)fach.price;
                rawData.aqua_capacity = fach.capacity;
                rawData.aqua_exp_per_hour = fach.exp;
                rawData.fishInfo = fach;

                rawDatas.Add(rawData);
            }
            return rawDatas;
        }
    }

    /// <summary>
    /// Returns every decoration row in table order.
    /// </summary>
    internal static List<AquariumDecoRawData> LoadAquariumDecoRawDatas()
    {
        List<AquariumDecoRawData> rawDatas = new List<AquariumDecoRawData>();
        using (Client db = new Client())
        {
            // Fills decoration data from the decoration table.
            IEnumerable<AquariumDecoRawData> decoDB = db.Table<AquariumDecoRawData>();
            foreach (AquariumDecoRawData rawData in decoDB)
            {
                rawDatas.Add(rawData);
            }
            return rawDatas;
        }
    }

    /// <summary>
    /// Returns every background row in table order.
    /// </summary>
    internal static List<AquariumBackgroundRawData> LoadAquariumBgRawDatas()
    {
        List<AquariumBackgroundRawData> rawDatas = new List<AquariumBackgroundRawData>();
        using (Client db = new Client())
        {
            foreach (AquariumBackgroundRawData rawData in db.Table<AquariumBackgroundRawData>())
            {
                rawDatas.Add(rawData);
            }
            return rawDatas;
        }
    }

    /// <summary>
    /// Keeps only fish that have at least one catch row, with one catch query per fish. ContainsKey
    /// skips a repeated id instead of letting Add throw.
    /// </summary>
    public static void LoadCatchedFishInfos(out Dictionary<int, Fish.Info> list)
    {
        using (Client db = new Client())
        {
            IEnumerable<Fish.Info> fishDB = db.Table<Fish.Info>();
            list = new Dictionary<int, Fish.Info>();
            foreach (Fish.Info fish in fishDB)
            {
                List<UserCatchFishList> fishIDList = db.Table<UserCatchFishList>().Where(x => x.fishId == fish.id).ToList();
                if (fishIDList.Count <= 0 || list.ContainsKey(fish.id))
                {
                    continue;
                }

                list.Add(fish.id, fish);
            }
        }
    }

    /// <summary>
    /// Builds the same dictionary as the one-argument overload, plus idList holding the same ids in
    /// the fish table's order. Both passes query the catch table once per fish.
    /// </summary>
    public static void LoadCatchedFishInfos(out Dictionary<int, Fish.Info> list, out List<int> idList)
    {
        using (Client db = new Client())
        {
            IEnumerable<Fish.Info> fishDB = db.Table<Fish.Info>();
            list = new Dictionary<int, Fish.Info>();
            foreach (Fish.Info fish in fishDB)
            {
                List<UserCatchFishList> fishIDList = db.Table<UserCatchFishList>().Where(x => x.fishId == fish.id).ToList();
                if (fishIDList.Count <= 0 || list.ContainsKey(fish.id))
                {
                    continue;
                }
              
                list.Add(fish.id, fish);
            }

            idList = new List<int>();
            foreach (Fish.Info fish in fishDB)
            {
                List<UserCatchFishList> fishIDList = db.Table<UserCatchFishList>().Where(x => x.fishId == fish.id).ToList();
                if (fishIDList.Count <= 0 || idList.Contains(fish.id))
                {
                    continue;
                }

                idList.Add(fish.id);
            }
        }
    }

    /// <summary>
    /// For each harpoon, appends one LevelInfo per NeedInfo row of the same grade, parsing that
    /// row's sprite and number strings as ints. The position in list is the level index that
    /// LoadHarpoonStatus reads.
    /// </summary>
    public static void LoadHarpoonInfos(out Dictionary<int, HarpoonGun.Info> data)
    {
        using(Client db = new Client())
        {
            IEnumerable<HarpoonGun.Info> harpoonDB = db.Table<HarpoonGun.Info>();
            data = new Dictionary<int, HarpoonGun.Info>();
            foreach(HarpoonGun.Info harpoon in harpoonDB)
            {
                data.Add(harpoon.id, harpoon);
                IEnumerable<HarpoonGun.NeedInfo> needDB = db.Table<HarpoonGun.NeedInfo>().Where(x => x.grade == harpoon.grade);
                foreach(HarpoonGun.NeedInfo need in needDB)
                {
                    HarpoonGun.LevelInfo level = new HarpoonGun.LevelInfo(int.Parse(need.sprite), int.Parse(need.number));
                    harpoon.list.Add(level);
                }
            }
        }
    }

    /// <summary>
    /// First throws InvalidOperationException when no harpoon has this id.
    /// </summary>
    public static HarpoonGun.Info GetHarpoonInfo(int id)
    {
        using (Client db = new Client())
        {
            HarpoonGun.Info harpoon = db.Table<HarpoonGun.Info>().Where(x => x.id == id).First();
            IEnumerable<HarpoonGun.NeedInfo> needDB = db.Table<HarpoonGun.NeedInfo>().Where(x => x.grade == harpoon.grade);

            foreach (HarpoonGun.NeedInfo need in needDB)
            {
                HarpoonGun.LevelInfo level = new HarpoonGun.LevelInfo(int.Parse(need.sprite), int.Parse(need.number));
                harpoon.list.Add(level);
            }
            return harpoon;
        }
    }
    
    /// <summary>
    /// For every stage row, counts its waves and registers it in dicStageInfo, where Add throws on
    /// a repeated id. It then attaches threshold sprites and numbers, marks the current stage,
    /// loads the waves with their fish, and registers a StageData copy. LoadStageDatas then fills
    /// in the dive fields.
    /// </summary>
    public static void LoadAllStageData()
    {
        using(Client db = new Client())
        {
            IEnumerable<Stage.Info> stageDB = db.Table<Stage.Info>();
            foreach(Stage.Info stageInfo in stageDB)
            {
                stageInfo.numberOfWaves = db.Table<Wave.Info>().Count<Wave.Info>(x => x.stage == stageInfo.id);
                DataManager.instance.dicStageInfo.Add(stageInfo.id, stageInfo);

                IEnumerable<ThresholdInfo> thresDB = db.Table<ThresholdInfo>().Where(x => x.id == stageInfo.numbers_id);
                foreach(ThresholdInfo thres in thresDB)
                {
                    stageInfo.numbersSprite.Add(int.Parse(thres.sprite));
                    stageInfo.numbersNumber.Add(int.Parse(thres.number));
                }

                if(DataManager.instance.gameStage == stageInfo.id)
                {
                    DataManager.instance.currentStageInfo = stageInfo;
                }

                // The loop stops after at most stageWaveNum rows. Example: 3 wave rows give
                // stageWaveNum 4, so break would fire when curStageWaveArrayNum reaches 3; with 3
                // rows the counter ends at 3 and all three waves are added.
                int stageWaveNum = stageInfo.numberOfWaves + 1;
                int curStageWaveArrayNum = 0;
                int stageId = stageInfo.id;
                IEnumerable<Wave.Info> waveDB = db.Table<Wave.Info>().Where(x => x.stage == stageId);
                foreach(Wave.Info waveInfo in waveDB)
                {
                    // The wave column is text; its parsed number keys the waves dictionary in
                    // LoadStageDatas.
                    waveInfo.waveNumber = int.Parse(waveInfo.wave);
                    IEnumerable<Wave.FishData> fishDB = db.Table<Wave.FishData>().Where(x => x.infoId == waveInfo.infoId);
                    waveInfo.stage = stageInfo.id;
                    foreach(Wave.FishData fish in fishDB)
                    {
                        waveInfo.fishData.Add(fish);
                    }
                    stageInfo.waveInfo.Add(waveInfo);

                    if (curStageWaveArrayNum == stageWaveNum - 1)
                        break;
                    curStageWaveArrayNum++;
                }

                stageInfo.NumberOfWaves = stageInfo.numberOfWaves;

                // The same stage as the stage select and the dive read it; ids from 100 are the
                // deep-sea twins of the normal stages.
                StageData stageData = new StageData { id = stageInfo.id, land = stageInfo.id % 100, deepSea = stageInfo.id >= 100, titleKey = 641 + stageInfo.id % 100 };
                foreach (Wave.Info wave in stageInfo.waveInfo)
                {
                    stageData.wavesFishId.Add(wave.fishData.Select(x => x.fishId).ToList());
                }
                StageData.AddData(stageData);
            }
        }
        // Runs after the using block, when dicStageInfo and StageData.List are complete, because
        // LoadStageDatas reads both.
        LoadStageDatas();
    }

    /// <summary>
    /// Keeps mail rows whose dataKey is in indexList, in table order rather than indexList order.
    /// </summary>
    public static void GetMailInfos(List<int> indexList, out List<Mail.Info> data)
    {
        using (Client db = new Client())
        {
            IEnumerable<Mail.Info> mailDB = db.Table<Mail.Info>();
            data = new List<Mail.Info>();
            foreach (Mail.Info info in mailDB)
            {
                if (!indexList.Contains(info.dataKey))
                {
                    continue;
                }
                data.Add(info);
            }
        }
    }

    /// <summary>
    /// Add throws on a repeated day. Each date is read with DateTime.Parse from the text written by
    /// SaveUserAttendance.
    /// </summary>
    public static void LoadUserAttendance()
    {
        using (Client db = new Client())
        {
            IEnumerable<UserAttendance> data = db.Table<UserAttendance>();
            foreach (UserAttendance attendance in data)
            {
                DataManager.instance.dicUserAttendance.Add(attendance.day, DateTime.Parse(attendance.attendanceDate));
            }
        }
    }

    /// <summary>
    /// Stores the date as DateTime.ToString text, which LoadUserAttendance parses back.
    /// </summary>
    public static void SaveUserAttendance(int day, DateTime date)
    {
        using (Client db = new Client())
        {
            db.Insert(new UserAttendance() { day = day, attendanceDate = date.ToString() });
        }
    }

    /// <summary>
    /// Maps each stored state number to TutorialState; any nonzero enabled value means true.
    /// </summary>
    public static void GetTutorialState(out Dictionary<TutorialState, bool> data)
    {
        using (Client db = new Client())
        {
            IEnumerable<TutorialRawData> stateDB = db.Table<TutorialRawData>();
            data = new Dictionary<TutorialState, bool>();
            foreach (TutorialRawData state in stateDB)
            {
                data.Add((TutorialState)state.value, state.enabled != 0);
            }
        }
    }

    /// <summary>
    /// Writes enabled as 1 or 0 for each state in one transaction, matching the row whose value
    /// equals the enum's integer as quoted text.
    /// </summary>
    public static void SetTutorialState(Dictionary<TutorialState, bool> data)
    {
        using (Client db = new Client())
        {
            db.ExecuteBegin();
            foreach (var pair in data)
            {
                db.UpdateValue(TUTORIAL_TABLE, new string[] { "enabled" }, new object[] { Convert.ToInt32(pair.Value) }, "value='" + (int)pair.Key + "'");
            }
            db.ExecuteCommit();
        }
    }

    /// <summary>
    /// Each product's id is cast to IAPItem as the key; a repeated id throws.
    /// </summary>
    public static void GetIAPInfo(out Dictionary<IAPItem, IAP.ProductInfo> data)
    {
        using(Client db= new Client())
        {
            IEnumerable<IAP.ProductInfo> iapDB = db.Table<IAP.ProductInfo>();
            data = new Dictionary<IAPItem, IAP.ProductInfo>();
            foreach(IAP.ProductInfo iap in iapDB)
            {
                data.Add((IAPItem)iap.id, iap);
            }
        }
    }

    /// <summary>
    /// Each costume row's id is cast to CostumeType as the key; a repeated id throws.
    /// </summary>
    public static void GetCostumeInfo(out Dictionary<CostumeType, CostumeManager.Info> data)
    {
        using (Client db = new Client())
        {
            IEnumerable<CostumeManager.Info> iapDB = db.Table<CostumeManager.Info>();
            data = new Dictionary<CostumeType, CostumeManager.Info>();
            foreach (CostumeManager.Info iap in iapDB)
            {
                data.Add((CostumeType)iap.id, iap);
            }
        }
    }
	
    /// <summary>
    /// Serializes the save table with the DataTable extension ToByteArray and encodes it as Base64;
    /// SetSaveTableWithJson reverses both steps.
    /// </summary>
    public static string GetJsonWithSaveTable()
    {
        using (Client db = new Client())
        {
            DataTable dataTable = db.Statement.GetIDataTable(SAVE_TABLE);
            byte[] jsonByteData = dataTable.ToByteArray();
            string jsonData = Convert.ToBase64String(jsonByteData);

            return jsonData;
        }
    }

    /// <summary>
    /// Decodes the Base64 text, rebuilds the DataTable and hashes its re-serialized bytes with MD5.
    /// Unless isForce is true, the save table is replaced only when that hash equals the fixed one,
    /// compared without regard to case; otherwise the method returns and leaves the table alone.
    /// Invalid Base64 throws FormatException.
    /// </summary>
    public static void SetSaveTableWithJson(string jsonStr, bool isForce = false)
    {
        using (Client db = new Client())
        {
            byte[] jsonByteData = Convert.FromBase64String(jsonStr);
            DataTable dataTable = jsonByteData.ToDataTable();

            string md5HashCode = GetMD5HashCode(dataTable.ToByteArray());

            const string baseMd5HashCode = "1604bc565f2aa8ec398c5a9688f76148";
            Debug.LogWarningFormat("{0}\n{1}", md5HashCode, baseMd5HashCode);

            if (!string.Equals(md5HashCode, baseMd5HashCode, StringComparison.OrdinalIgnoreCase) && !isForce)
            {
                return;
            }
            
            // Replace rather than merge: the save table ends up holding exactly the incoming rows.
            db.Statement.DropTable(SAVE_TABLE);
            db.Statement.CopyDataTable(dataTable, SAVE_TABLE);
        }
    }

    /// <summary>
    /// Only sets the mode flag; StartThread must run afterwards for the flag to have any effect.
    /// </summary>
    public static void StartDataSync(bool isSync)
    {
        m_isSync = isSync;
    }

    /// <summary>
    /// Clears IsDone and syncStr before a new worker starts, so SynchronizationCoroutine never acts
    /// on an answer left from an earlier run.
    /// </summary>
    static void StartThread()
    {
        // A call while the last thread still runs does nothing; once it has ended a new one starts.
        if (m_Thread == null || !m_Thread.IsAlive)
        {
            IsDone = false;
            syncStr = null;

            m_Handle = new Thread(Run);
            m_Thread = (Thread)m_Handle;

            (m_Thread).Start();
        }
    }

    /// <summary>
    /// Runs on the worker thread. The log line calls GetJsonWithSaveTable, which opens a database
    /// Client off the main thread. When online, m_isSync picks between APIConnecter.SyncServerSave
    /// and SaveServerSave.
    /// </summary>
    static void Run()
    {
        Debug.LogFormat("<color=#88ff00>Other Thread ~ ing</color> isConnected :{0} \n GetJsonWithSaveTable : {1}", Global.IsConnected, GetJsonWithSaveTable());
        if (Global.IsConnected) // connected network
        {
            if (m_isSync)
            {
                APIConnecter.SyncServerSave();
            }
            else
            {
                APIConnecter.SaveServerSave();
            }
        }
        else // not connected network
        {
            // Offline: no server call; the empty answer ends SynchronizationCoroutine's wait, and the
            // local save stays.
            syncStr = "";
            return;
        }
    }

    /// <summary>
    /// Starts the worker thread, then checks once per frame until syncStr is not null. The server
    /// call sets it, or Run sets it empty when offline.
    /// </summary>
    public static IEnumerator SynchronizationCoroutine()
    {
        ThreadSetSynchronization();

        // Yields one frame before polling begins.
        yield return null;

        while (syncStr == null)
        {
            yield return null;
        }

        // Offline it ends here without touching the local save.
        if (Global.IsConnected) // connected network
        {
            string str = "";

            Debug.LogWarningFormat("serverStr : {0}", syncStr);

            if (syncStr.Length > 0)
                str = Common.XChg.CXChg.HexStringToBytes(syncStr);

            if (str.Length != 0)
            {
                // isForce skips the hash check, so any non-empty server answer replaces the local
                // save table.
                SetSaveTableWithJson(str, true);

                // Reloads the in-memory values from the replaced table before requesting the other
                // server data.
                LoadUserData();
                APIConnecter.GetRaderData();

                APIConnecter.GetItemSaveData();
            }
            else
            {
                // An empty answer applies nothing and keeps the local save.
                Debug.LogError("You are logged with the save information.");
            }
        }
    }

    /// <summary>
    /// Sets sync mode before starting the worker, because Run reads the flag once it is running.
    /// </summary>
    public static void ThreadSetSynchronization()
    {
        APIConnecter.Log("SyncServerSave Start");
        StartDataSync(true);
        StartThread();
    }

    /// <summary>
    /// Flattens a DataTable row by row and column by column into bytes. An int cell adds its
    /// low-order bytes, least significant first, until the remaining value is 0, so 0 adds nothing
    /// and 0x1234 adds 0x34 then 0x12. A string cell adds its ASCII bytes, and cells of other types
    /// add nothing. No separators are written, so different tables can produce the same bytes.
    /// </summary>
    static byte[] ParseDataTableToByteArray(DataTable dataTable)
    {
        List<byte> byteList = new List<byte>();
        
        int rowCount = dataTable.Rows.Count;
        for (int i = 0; i < rowCount; ++i)
        {
            DataRow dataRow = dataTable.Rows[i];
            for (int j = 0; j < dataTable.Columns.Count; ++j)
            {
                Type dataType = dataRow[j].GetType();

                if (dataType == typeof(int))
                {
                    int checker = (int)dataRow[j];
                    int mask = 0xFF;
                    while (checker != 0)
                    {
                        int resultInt = checker & mask;
                        checker = checker >> 8;
                        byte resultByte = (byte)resultInt;
                        byteList.Add(resultByte);
                    }
                    continue;
                }

                if (dataType == typeof(string))
                {
                    string str = (string)dataRow[j];
                    byte [] strByteArr = System.Text.Encoding.ASCII.GetBytes(str);
                    byteList.AddRange(strByteArr);
                    continue;
                }
            }
        }

        return byteList.ToArray();
    }

    /// <summary>
    /// Returns the MD5 digest as 32 uppercase hex characters: BitConverter joins the byte pairs
    /// with '-', and those dashes are removed here.
    /// </summary>
    static string GetMD5HashCode(byte[] bytes)
    {      
        MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
        byte[] bytesHash = provider.ComputeHash(bytes);
        string hashStr = BitConverter.ToString(bytesHash);
        hashStr = hashStr.Replace("-", "");

        return hashStr;
    }

    /// <summary>
    /// Number of collection entries the player has caught at least once.
    /// </summary>
    public static int GetNumberOfCollectedFishes()
    {
        // Counts entries, not fish: a level with 3 caught fish adds 1.
        return DataManager.instance.listUserCollection.Count(x => x.catchedCount > 0);
    }

    /// <summary>
    /// The collection holds fish only, so no seed is ever collected.
    /// </summary>
    public static int GetNumberOfCollectedSeeds()
    {
        return StageInfoBtnView.NumberOfTotalExistingSeeds;
    }
    /// <summary>
    /// The dive's stage rows (air use, hardness, background) and their waves as fish ids, a fish
    /// once for each of its count.
    /// </summary>
    public static void LoadStageDatas()
    {
        // When ids repeat, the last row wins, because the indexer overwrites.
        Dictionary<int, DataRow> rows = new Dictionary<int, DataRow>();
        foreach (DataRow row in DBUtil.GetDataTable("StageDataTable").Rows)
            rows[int.Parse(row["id"].ToString())] = row;
        foreach (StageData data in StageData.List)
        {
            DataRow row;
            // A stage without a row keeps its default air, hardness and depth but still gets its
            // waves.
            if (rows.TryGetValue(data.id, out row))
            {
                data.consumeAir = float.Parse(row["consumeAir"].ToString());
                data.hardnessWeight = float.Parse(row["hardnessWeight"].ToString());
                data.diving_depth = int.Parse(row["divingDepth"].ToString());
                data.bgInfos.Add(new StageData.BgInfo() { backgroundObject = row["backgroundObject"].ToString() });
            }
            data.waves = new Dictionary<int, List<float>>();
            // dicStageInfo must already hold data.id, as LoadAllStageData arranges.
            foreach (Wave.Info wave in DataManager.instance.dicStageInfo[data.id].waveInfo)
            {
                List<float> fishes = new List<float>();
                foreach (Wave.FishData fish in wave.fishData)
                    for (int i = 0; i < fish.count; i++)
                        fishes.Add(fish.fishId);
                // Keyed by parsed wave number; if two waves share a number, the later one replaces
                // the earlier.
                data.waves[wave.waveNumber] = fishes;
            }
        }
    }
    /// <summary>
    /// Records a caught fish: the first catch of a species adds its catch row, and every collection
    /// level listing it counts one more caught.
    /// </summary>
    public static void SaveCatchFish(int fishId)
    {
        using (Client db = new Client())
        {
            // A species already recorded returns early, so repeat catches change no count.
            if (db.Table<UserCatchFishList>().Where(x => x.fishId == fishId).Count() > 0)
                return;
            db.Table<UserCatchFishList>().Insert(new UserCatchFishList() { fishId = fishId });
        }
        foreach (CollectionInfo info in DataManager.instance.dicCollectionInfo.Values)
        {
            // The level check keeps the index inside listUserCollection; a collection whose level
            // is past the end is skipped.
            if (info.fishIDList.Contains(fishId) && info.level < DataManager.instance.listUserCollection.Count)
                DataManager.instance.listUserCollection[info.level].catchedCount++;
        }
        // Writes the new counts; SaveCollectionInfos opens its own Client after this one is
        // closed.
        SaveCollectionInfos();
    }
}
