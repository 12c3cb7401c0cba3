using System.Collections.Generic;
using System.Linq;

public class CollectionManager : UnityEngine.MonoBehaviour
{
    public class CollectionInfo
    {
        public int id;
        /// <summary>
        /// Name and desc are int keys, not text, while filename is a plain string.
        /// </summary>
        public int name;
        public string filename;
        public int desc;
        public float length;
        public float size;
        public float price;
        public E.CollectionState state;
        public int catch_count;
        /// <summary>
        /// The max_size field is stored separately from size, alongside catch_count.
        /// </summary>
        public float max_size;
        public bool isNew;
        /// <summary>
        /// The modifier indexes this collection entry uses, and when it was last changed.
        /// </summary>
        public List<int> usingIndexList;
        public string timestamp;

        public CollectionInfo()
        {
        }

        public CollectionInfo(List<int> usingIndexList, string timestamp)
        {
            this.usingIndexList = usingIndexList;
            this.timestamp = timestamp;
        }

        public E.CollectionType collectionType;
        public bool isOwned;
        /// <summary>
        /// How many of this fish the aquarium holds.
        /// </summary>
        public int useCount => UserAquariumData.Instance == null ? 0 : UserAquariumData.Instance.GetBoughtFishcount(id);

        public UnityEngine.Sprite icon => UnityEngine.Resources.Load<UnityEngine.Sprite>("Fish/" + filename);

        public bool bReward => StageData.List.Any(x => x.wavesFishId.Any(w => w.Contains(id)) && UnityEngine.PlayerPrefs.GetInt("KingSizeReward_" + x.id, 0) == 1);
        public StageLevel level => isOwned ? StageLevel.S1 : StageLevel.NONE;
        public Fish.Info fishData;
        public Fish.Info cullectionData => fishData;
}

    private static CollectionManager _instance;
    public static CollectionManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<CollectionManager>();
                if (_instance == null)
                {
                    UnityEngine.GameObject obj = new UnityEngine.GameObject(nameof(CollectionManager));
                    DontDestroyOnLoad(obj);
                    _instance = obj.AddComponent<CollectionManager>();
                }
            }
            return _instance;
        }
    }

    static CollectionManager()
    {

    }

    /// <summary>
    /// Progress is returned as a float for a stage id.
    /// </summary>
    public float GetStageProgress(int id)
    {
        return 0f;
    }

    public bool ShouldShowRedDot(int id)
    {
        return false;
    }

    /// <summary>
    /// This takes a collection index, whereas the neighbouring methods take ids.
    /// </summary>
    public int GetStageCollectionGearReward(int collectionIndex)
    {
        return 0;
    }
    
    internal bool DidGetReward(int stageId)
    {
        return false;
    }

    public static CollectionManager Instance { get { return instance; } }

    /// <summary>
    /// The modifier indexes used by any collection entry; recomputed from Global.collectionInfoDic.
    /// </summary>
    public HashSet<int> synergyModifiers = new HashSet<int>();

    /// <summary>
    /// The collection timestamps the server last reported.
    /// </summary>
    private List<string> serverTimestamps;

    public void RefreshSynergy()
    {
        synergyModifiers.Clear();
        foreach (CollectionInfo info in Global.collectionInfoDic.Values)
        {
            if (info != null && info.usingIndexList != null)
                synergyModifiers.UnionWith(info.usingIndexList);
        }
    }

    /// <summary>
    /// The local collection is saved with the rest of the save tables.
    /// </summary>
    public void SaveCollection()
    {
        DBManager.SaveCollectionInfos();
    }

    /// <summary>
    /// When the server's timestamps differ from the ones it sent before, the synergy is recomputed.
    /// </summary>
    public void CheckCollectionListChange(List<string> timestamps)
    {
        bool changed = serverTimestamps == null || timestamps == null ? serverTimestamps != timestamps : !serverTimestamps.SequenceEqual(timestamps);
        serverTimestamps = timestamps;
        if (changed)
            RefreshSynergy();
    }

    /// <summary>
    /// The state of the collection under this key (None when it is not known).
    /// </summary>
    public E.CollectionState CheckComplete(int key)
    {
        CollectionInfo info;
        if (Global.collectionInfoDic != null && Global.collectionInfoDic.TryGetValue(key, out info))
            return info.state;
        return E.CollectionState.None;
    }

    private Dictionary<int, CollectionInfo> _collectionsInfo = new Dictionary<int, CollectionInfo>();

    /// <summary>
    /// The caught fish (a row in the catch table), by fish id; entries are kept while the game runs.
    /// </summary>
    public Dictionary<int, CollectionInfo> dicCollectionsInfo
    {
        get
        {
            DBManager.LoadCatchedFishInfos(out Dictionary<int, Fish.Info> caught);
            foreach (int id in caught.Keys)
            {
                if (!_collectionsInfo.ContainsKey(id))
                    _collectionsInfo[id] = new CollectionInfo { id = id, collectionType = E.CollectionType.Fish };
            }
            return _collectionsInfo;
        }
    }

    public CollectionInfo GetCollectionData(int id)
    {
        return dicCollectionsInfo.TryGetValue(id, out CollectionInfo info) ? info : null;
    }

    /// <summary>
    /// The collection entry of a fish, caught or not, with its name and file from the fish table.
    /// </summary>
    public CollectionInfo GetInfoWithID(int id)
    {
        CollectionInfo info = GetCollectionData(id) ?? new CollectionInfo { id = id, collectionType = E.CollectionType.Fish };
        if (DataManager.instance.allFishDatas[0].TryGetValue(id, out Fish.Info fish))
        {
            info.filename = fish.filename;
            info.name = fish.name;
            info.price = fish.price;
            info.fishData = fish;
        }
        info.isOwned = GetCollectionData(id) != null;
        return info;
    }

    /// <summary>
    /// A stage's fish group reward: the sum of its fish prices, paid once when every fish of the
    /// stage is caught; saved so it is not paid again.
    /// </summary>
    public bool GiveGroupReward(int stageId)
    {
        StageData stage = StageManager.GetStageData(stageId);
        string key = "KingSizeReward_" + stageId;
        if (stage == null || !ChapterDataManager.IsCompletedStage(stageId) || UnityEngine.PlayerPrefs.GetInt(key, 0) == 1)
        {
            SystemMessage.instance.Banner("newuistr_164");
            return false;
        }
        int reward = (int)stage.collectiblefishList.Sum(x => x.price);
        UnityEngine.PlayerPrefs.SetInt(key, 1);
        UnityEngine.PlayerPrefs.Save();
        Global.money += reward;
        DBManager.SetMoney(Global.money);
        Global.SaveServerData();
        UnityEngine.Debug.Log($"collection reward: stage {stageId} +{reward}, money {Global.money}");
        return true;
    }
}
