using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In-memory game data. DBManager fills it from the local database when the instance is made.
/// </summary>
public class DataManager : MonoBehaviour
{
    /// <summary>
    /// A row of the text table; DBManager reaches it as Text.Info.
    /// </summary>
    public static class Text
    {
        [SQLite.Table("TextTable")]
        public class Info
        {
            public int id;
            public int type;
            public string text;
        }
    }

    private static DataManager _instance;
    public static DataManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<DataManager>();
                if (_instance == null)
                {
                    GameObject obj = new GameObject("DataManager");
                    DontDestroyOnLoad(obj);
                    _instance = obj.AddComponent<DataManager>();
                }
            }
            return _instance;
        }
    }
    public static DataManager Instance { get { return instance; } }

    void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);

        LoadTsv();
    }

    /// <summary>
    /// Fills the info tables first, since DBManager.LoadData reads them to build the save data.
    /// </summary>
    void LoadTsv()
    {
        Dictionary<int, Fish.Info> fishInfos;
        DBManager.LoadFishInfos(out fishInfos);
        allFishDatas.Add(fishInfos);

        DBManager.LoadHarpoonInfos(out dicHarpoonInfo);
        DBManager.LoadAllStageData();

        foreach (E.TextType type in Enum.GetValues(typeof(E.TextType)))
        {
            DBManager.LoadTextData(type);
        }

        foreach (AquariumDecoRawData deco in DBManager.LoadAquariumDecoRawDatas())
        {
            dicAquariumDecoData[deco.id] = deco;
        }
        foreach (AquariumBackgroundRawData bg in DBManager.LoadAquariumBgRawDatas())
        {
            dicAquariumBgData[bg.id] = bg;
        }

        Dictionary<E.CostumeType, CostumeManager.Info> costumeInfos;
        DBManager.GetCostumeInfo(out costumeInfos);
        foreach (KeyValuePair<E.CostumeType, CostumeManager.Info> pair in costumeInfos)
        {
            switch (pair.Key)
            {
                case E.CostumeType.CAP:
                    dicCapCostumeInfo.Add((int)pair.Key, pair.Value);
                    break;
                case E.CostumeType.SUIT:
                    dicSuitCostumeInfo.Add((int)pair.Key, pair.Value);
                    break;
                case E.CostumeType.FIN:
                    dicFinCostumeInfo.Add((int)pair.Key, pair.Value);
                    break;
                case E.CostumeType.GLOVE:
                    dicGloveCostumeInfo.Add((int)pair.Key, pair.Value);
                    break;
            }
        }

        gear_data.Load("GearData");
        DBManager.LoadData();
        // The live state starts from the local save; a server load replaces it later.
        Global.day = saveData.day;
        Global.money = saveData.money;
        // What the store keeps: the equipped harpoon and the ship (-1: none) in prefs, the air tank in the save table.
        Global.currentHarpoonId = PlayerPrefs.GetInt("Harpoon", 0);
        Global.currentShipId = PlayerPrefs.GetInt("Ship", -1);
        Global.airTankLevel = saveData.harpoonAirLevel;
        // The language chosen in the options (kept one higher than its value).
        Global.language = (E.Language)(player.curLanguage - 1);
        TsvLoaded = true;
    }

    public bool TsvLoaded;

    public SaveData saveData = new SaveData();
    public AdjustSaveData adjustData = new AdjustSaveData();

    public List<Dictionary<int, Fish.Info>> allFishDatas = new List<Dictionary<int, Fish.Info>>();
    public Dictionary<int, HarpoonGun.Info> dicHarpoonInfo = new Dictionary<int, HarpoonGun.Info>();
    public Dictionary<int, HarpoonGun.ConsumableItem.Info> dicConsumableItemInfo = new Dictionary<int, HarpoonGun.ConsumableItem.Info>();
    public Dictionary<int, CollectionInfo> dicCollectionInfo = new Dictionary<int, CollectionInfo>();
    public List<UserCollectionData> listUserCollection = new List<UserCollectionData>();
    public bool checkLewel;

    public Dictionary<int, CostumeManager.Info> dicCapCostumeInfo = new Dictionary<int, CostumeManager.Info>();
    public Dictionary<int, CostumeManager.Info> dicSuitCostumeInfo = new Dictionary<int, CostumeManager.Info>();
    public Dictionary<int, CostumeManager.Info> dicFinCostumeInfo = new Dictionary<int, CostumeManager.Info>();
    public Dictionary<int, CostumeManager.Info> dicGloveCostumeInfo = new Dictionary<int, CostumeManager.Info>();

    public int gameStage;
    public Stage.Info currentStageInfo;
    public Dictionary<int, Stage.Info> dicStageInfo = new Dictionary<int, Stage.Info>();

    public Dictionary<int, DateTime> dicUserAttendance = new Dictionary<int, DateTime>();

    public Dictionary<int, AquariumDecoRawData> dicAquariumDecoData = new Dictionary<int, AquariumDecoRawData>();
    public Dictionary<int, AquariumBackgroundRawData> dicAquariumBgData = new Dictionary<int, AquariumBackgroundRawData>();
    public Dictionary<int, CollectionInfo> dicAquariumCollectionData = new Dictionary<int, CollectionInfo>();

    public IEnumerable<Text.Info> boostTextData;
    public IEnumerable<Text.Info> fishTextData;
    public IEnumerable<Text.Info> harpoonTextData;
    public IEnumerable<Text.Info> questTextData;
    public IEnumerable<Text.Info> tutorialTextData;
    public IEnumerable<Text.Info> mailTextData;
    public IEnumerable<Text.Info> gradeTextData;
    public IEnumerable<Text.Info> speciesTextData;
    public IEnumerable<Text.Info> achievementTextData;
    public IEnumerable<Text.Info> achievementMainTextData;
    public IEnumerable<Text.Info> attendanceTextData;
    public IEnumerable<Text.Info> subTitleTextData;
    public IEnumerable<Text.Info> stageTextData;
    public IEnumerable<Text.Info> titleTextData;
    public IEnumerable<Text.Info> titleShopTextData;
    public IEnumerable<Text.Info> titleHomeTextData;
    public IEnumerable<Text.Info> titleErrorTextData;
    public IEnumerable<Text.Info> costumeTextData;

    public class UserData
    {
        public int stage = 1;
        public int gearLv_Airtank;
        public int gearLv_Bait;
        public int gearLv_Net;
        public int gearLv_Battery;
        public int tutorialStep;
        public bool deepSea13;
        public bool stage_end_b;
        // -1 while the player is not in Nyantopia.
        public int nyantopia_bg_class = -1;
        public int nyantopia_bg_index;
        public bool nyantopia_b_bg_unlock;
        // Timer end times (E.E_Format.DateTime) read by TimeManager; until the server sets one it
        // has long run out.
        public string adven_reset_time = NO_TIME;
        public string honorReset = NO_TIME;
        public string startTimeShield = NO_TIME;
        public string endTimeShield = NO_TIME;
        public string time_expedition = NO_TIME;
        public string latestTimeSeedGrow = NO_TIME;
        public string shipsownerReset = NO_TIME;
        public const string NO_TIME = "2000-01-01 00:00:00";
    }

    public class BgCompletion
    {
        public float currentCompletion;
    }

    public class UserExtraData
    {
        public string eventAppleRestTime = UserData.NO_TIME;
        public string lootbox_time = UserData.NO_TIME;
        // Best collection completion reached on the ship's sea, in whole percent.
        public int bg_shipsow_clear;
        public Dictionary<string, BgCompletion> bg_events = new Dictionary<string, BgCompletion>
        {
            { "bg_June", new BgCompletion() },
            { "bg_October", new BgCompletion() },
            { "bg_November", new BgCompletion() },
            { "bg_December", new BgCompletion() }
        };
        public BgCompletion bg_nyantopia_9_bg_A = new BgCompletion();
        public BgCompletion bg_nyantopia_9_bg_B = new BgCompletion();
        public BgCompletion bg_nyantopia_9_bg_C = new BgCompletion();
    }

    public class GearData
    {
        public class Row
        {
            public float AirConsumptionDown;
            public float HardnessWeightDown;
            public int Airtank_Price;
            public int Airtank_Value;
            public int Harpoon_Price;
            public float Harpoon_Value;
            public float HarpoonUpgrade_Value;
            public int HarpoonUpgrade_Price;
            public float HarpoonUpgrade_Gain;
            public int Bait_Price;
            public int Net_Price;
            public int Battery_Price;
            public int ShipUpgrade_Price;
            public int ShipUpgrade_Value;
        }

        // Keyed by gear level.
        public Dictionary<int, Row> dic = new Dictionary<int, Row>();

        /// <summary>
        /// Rows of the bundled "GearData" table: a header of Row's field names ("Level" first), then
        /// one tab-separated row per level.
        /// </summary>
        public void Load(string path)
        {
            TextAsset table = Resources.Load<TextAsset>(path);
            if (table == null)
                return;
            string[] lines = table.text.Replace("\r", "").Split('\n');
            string[] header = lines[0].Split('\t');
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cols = lines[i].Split('\t');
                if (cols.Length < header.Length || int.TryParse(cols[0], out int level) == false)
                    continue;
                Row row = new Row();
                for (int c = 1; c < header.Length; c++)
                {
                    System.Reflection.FieldInfo field = typeof(Row).GetField(header[c]);
                    if (field != null)
                        field.SetValue(row, Convert.ChangeType(cols[c], field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                }
                dic[level] = row;
            }
        }
    }

    public class QuestData
    {
        // Quest rows keyed by quest id, e.g. "EVENT22".
        public Dictionary<string, string> dic = new Dictionary<string, string>();
    }

    public class Background
    {
        public string bgm;
    }

    public UserData userData = new UserData();
    public UserExtraData user_extra_data = new UserExtraData();
    public GearData gear_data = new GearData();
    public QuestData quest_Data = new QuestData();
    public Dictionary<int, Background> backgrounds = new Dictionary<int, Background>();

    /// <summary>
    /// The stage row with this id; null when no such stage is loaded.
    /// </summary>
    public StageData GetStageData(int id)
    {
        StageData stageData = null;
        if (StageData.Dictionary != null)
        {
            StageData.Dictionary.TryGetValue(id, out stageData);
        }
        return stageData;
    }

    /// <summary>
    /// The waves of the stage the player is on.
    /// </summary>
    public static Dictionary<int, List<float>> GetWave()
    {
        return instance.GetStageData(instance.userData.stage).waves;
    }

    // One-time records (tutorial hints seen...), kept in PlayerPrefs under "Record_" + key.
    public static Dictionary<string, bool> generalData = new Dictionary<string, bool>();

    /// <summary>
    /// Runs onFirstTime only the first time the key is recorded, across runs.
    /// </summary>
    public static void RecordOnlyOnce(string key, Action<string> onFirstTime)
    {
        if (generalData.ContainsKey(key) || PlayerPrefs.GetInt("Record_" + key, 0) == 1)
        {
            generalData[key] = true;
            return;
        }
        generalData[key] = true;
        PlayerPrefs.SetInt("Record_" + key, 1);
        PlayerPrefs.Save();
        onFirstTime?.Invoke(key);
    }

    /// <summary>
    /// The mails the player has received, in table order.
    /// </summary>
    public static List<Mail.Info> GetMailList()
    {
        List<Mail.Info> mails;
        DBManager.GetMailInfos(Global.mailIndexList, out mails);
        return mails;
    }

    /// <summary>
    /// Consumable item settings, read once from the bundled "ItemData" table ("type<TAB>cooldown"
    /// a line; the Harpoon row gives the harpoon's added cooltime).
    /// </summary>
    public static class Database
    {
        private static ItemData _itemData;
        public static ItemData itemData
        {
            get
            {
                if (_itemData == null)
                    _itemData = ItemData.Load("ItemData");
                return _itemData;
            }
        }
    }

    public class ItemData
    {
        public class Item
        {
            public float cooldown;
        }

        public float addedCooltimeOfHarpoon;

        private readonly Dictionary<E.ConsumableItem, Item> _items = new Dictionary<E.ConsumableItem, Item>();

        /// <summary>
        /// An item with no row has no cooldown.
        /// </summary>
        public Item GetDataByType(E.ConsumableItem type)
        {
            if (_items.TryGetValue(type, out Item item) == false)
                _items[type] = item = new Item();
            return item;
        }

        public static ItemData Load(string path)
        {
            ItemData data = new ItemData();
            TextAsset table = Resources.Load<TextAsset>(path);
            if (table == null)
                return data;

            foreach (string line in table.text.Split('\n'))
            {
                string[] cols = line.Trim().Split('\t');
                if (cols.Length < 2 || Enum.TryParse(cols[0], out E.ConsumableItem type) == false)
                    continue;
                if (float.TryParse(cols[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float cooldown) == false)
                    continue;

                if (type == E.ConsumableItem.Harpoon)
                    data.addedCooltimeOfHarpoon = cooldown;
                else
                    data.GetDataByType(type).cooldown = cooldown;
            }
            return data;
        }
    }

    /// <summary>
    /// The texts looked up by key ("data/...") in the bundled localization table.
    /// </summary>
    public class Localization
    {
        public string FindText(string key)
        {
            return LocalizationManager.GetText(key);
        }
    }

    public Localization GameLocalization = new Localization();

    public PlayerData PlayerData = new PlayerData();

    private Dictionary<int, RewardInfo> dicRewardInfo;

    /// <summary>
    /// The reward entry of this id from the bundled "RewardTable" (id, reward_type, reward_count, tab
    /// separated); null for an id the table lacks.
    /// </summary>
    public RewardInfo GetRewardInfo(int rewardId)
    {
        if (dicRewardInfo == null)
        {
            dicRewardInfo = new Dictionary<int, RewardInfo>();
            TextAsset table = Resources.Load<TextAsset>("RewardTable");
            if (table != null)
            {
                foreach (string line in table.text.Split('\n'))
                {
                    string[] cols = line.Trim().Split('\t');
                    if (cols.Length < 3 || int.TryParse(cols[0], out int id) == false || int.TryParse(cols[2], out int count) == false)
                        continue;
                    dicRewardInfo[id] = new RewardInfo { reward_type = cols[1], reward_count = count };
                }
            }
        }
        RewardInfo info;
        dicRewardInfo.TryGetValue(rewardId, out info);
        return info;
    }

    // The fishing-ticket buff; its end time (E.E_Format.DateTime) is read by TimeManager.
    public class BuffFishingTicket
    {
        public string health_consumption_time = UserData.NO_TIME;
    }

    public BuffFishingTicket buffFishingTicket = new BuffFishingTicket();

    /// <summary>
    /// The master row of type T under this id (T is made from the id).
    /// </summary>
    public static T Find<T>(int id)
    {
        return (T)System.Activator.CreateInstance(typeof(T), id);
    }

    /// <summary>
    /// The aquarium's runtime data and the tutorial state its popups read.
    /// </summary>
    public static class DataContainer
    {
        public static AquariumData aquariumData;

        public static class tutorialClearData
        {
            public static bool isClearTutorialAquarium => UserAquariumData.Instance != null && UserAquariumData.Instance.FinishedTutorial();
        }
    }

    /// <summary>
    /// The live balances as the UI reads them (Global's money and gear), with change events carrying
    /// the new value.
    /// </summary>
    public class LocalData
    {
        public class CregData
        {
            public int _progressCount;
        }

        public class Achievement
        {
            public Dictionary<eCreDataType, CregData> achievementCregDataInit = new Dictionary<eCreDataType, CregData>
            {
                { eCreDataType.totalMoney8, new CregData() },
                { eCreDataType.totalGear8, new CregData() }
            };
        }

        public class Harpoon
        {
            public int CurrentHarpoonIndex;
        }

        public event Action<int> OnMoneyChanged;
        public event Action<int> OnGearChanged;
        public Achievement AchievementInfo = new Achievement();
        public Harpoon HarpoonInfo = new Harpoon();

        public int Money { get { return Global.money; } set { Global.money = value; } }
        public int Gear { get { return Global.gear; } set { Global.gear = value; } }

        public LocalData()
        {
            Global.moneyChange += () => OnMoneyChanged?.Invoke(Global.money);
            Global.gearChange += () => OnGearChanged?.Invoke(Global.gear);
        }
    }

    public LocalData localData = new LocalData();

    public PlayerData player
    {
        get { return PlayerData; }
    }

    public SettingManager option
    {
        get { return SettingManager.Instance; }
    }

    // The signed-in user and the player's rank from the last rank answer (0 before one came).
    public class UserInfo
    {
        public string username { get { return LoginManager.Instance.GetCachedUid(); } }
    }

    public UserInfo usrInfo = new UserInfo();
    public RankData myRank;

    public int GetRank()
    {
        return myRank != null ? myRank.rank : 0;
    }
}
