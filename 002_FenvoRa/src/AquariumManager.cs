using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Aquarium scene controller; DBManager saves the fish it holds.
/// </summary>
public class AquariumManager : MonoBehaviour
{
    private static AquariumManager _instance;
    public static AquariumManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AquariumManager>();
                if (_instance == null)
                {
                    GameObject obj = new GameObject("AquariumManager");
                    DontDestroyOnLoad(obj);
                    _instance = obj.AddComponent<AquariumManager>();
                }
            }
            return _instance;
        }
    }

    public IEnumerable<AquariumFishController> GetAquariumFishControllerElements()
    {
        return FindObjectsOfType<AquariumFishController>();
    }

    /// <summary>
    /// The instance ids of the fish now in the aquarium, joined with commas; the same keys
    /// SaveAquariumData writes each fish's row under.
    /// </summary>
    public string GetAquariumFishIds()
    {
        return string.Join(",", GetAquariumFishControllerElements().Select(x => x.GetInstanceID().ToString()));
    }

    public static AquariumManager Instance => instance;

    [SerializeField] private WaterTank _waterTank;
    [SerializeField] private AquariumManagePopup _managePopup;
    [SerializeField] private AquariumGetExpPopup _getExpPopup;
    [SerializeField] private AquariumLevelupPopup _levelupPopup;
    [SerializeField] private AquariumShopPanel _shopPanel;
    [SerializeField] private AquariumCamera _aquariumCamera;
    [SerializeField] private AquariumSoundPlayer _soundPlayer;
    [SerializeField] private AquariumSpriteContainer _spriteContainer;
    [SerializeField] private AquariumPrefabContainer _decoPrefabContainer;
    [SerializeField] private AquariumPrefabContainer _bgPrefabContainer;

    public AquariumData Data { get; private set; }
    public int CurrentWatertankIndex { get; private set; }
    public WaterTank CurrentWatertank => _waterTank;
    public ICollection<int> tankEntities => UserAquariumData.Instance.tankIndexes;
    public List<AquariumFish> FishList => _waterTank.Fishes;
    public Bounds BoundData => _aquariumCamera.Bound();
    public Dictionary<string, AquariumDeco> liveDecos = new Dictionary<string, AquariumDeco>();
    public SpriteRenderer DecoNoneSpriteRenderer;
    public int DecoSortingOrderBack = -100;
    public int DecoSortingOrderFront = 100;

    /// <summary>
    /// The shown tank's fish capacity.
    /// </summary>
    public static int FishMax;
    public static int DecoCountExceptWall => instance.Data.GetTankData(instance.CurrentWatertankIndex).CurrDecoCount;
    public static DecoPrefabRoot DECO_PREFAB_ROOT = new DecoPrefabRoot();

    public class DecoPrefabRoot
    {
        public Transform FindDecoChild(int decoID, int tankID)
        {
            AquariumDeco deco = instance.liveDecos.Values.FirstOrDefault(x => x != null && x.GetData().decoId == decoID && x.GetData().tankID == tankID);
            return deco != null ? deco.transform : null;
        }
    }

    public static void UpdateFishCount()
    {
        instance._managePopup.SelectTank(instance.CurrentWatertankIndex);
    }

    /// <summary>
    /// True when the decoration's water flow is what lets the tank hold its fish.
    /// </summary>
    public bool isWaterFlowCheck(int decoFishCapacity)
    {
        return decoFishCapacity > 0;
    }

    public void HideCurrentWatertankButtonPopups()
    {
        _getExpPopup.Hide();
    }

    private bool _levelUpRunning;

    private void Awake()
    {
        if (_managePopup != null)
        {
            _instance = this;
        }
    }

    /// <summary>
    /// Opens on the saved tanks (a new player gets one empty tank) with their fish swimming.
    /// </summary>
    private void Start()
    {
        if (_managePopup == null)
        {
            return;
        }
        AquariumRawData.Load();
        if (UserAquariumData.Instance == null)
        {
            UserAquariumData.Instance = new UserAquariumData();
            UserAquariumData.Instance.Init();
        }
        if (!UserAquariumData.Instance.ExistsWaterTank())
        {
            UserAquariumData.Instance.AddNewWaterTank(TimeManager.Now);
        }
        AquariumShopFishData.Datas.Clear();
        AquariumShopFishData.Dictionary.Clear();
        foreach (AquariumFishRawData raw in AquariumRawData.FishRawDatas)
        {
            AquariumShopFishData shopData = new AquariumShopFishData { fishId = raw.id, fishSize = raw.fishInfo.fish_size, fishSprite = ResourceManager.GetSprite(raw.fishInfo.filename), fishNameKey = raw.fishInfo.name, fishPrice = raw.aqua_price, exp = raw.aqua_exp_per_hour, fishCapacity = raw.aqua_capacity, buyable = CollectionManager.Instance.GetCollectionData(raw.id) != null };
            AquariumShopFishData.Datas.Add(shopData);
            AquariumShopFishData.Dictionary[raw.id] = shopData;
        }
        _managePopup.onGetExpClicked = OnGetExpClicked;
        _managePopup.onSkipTimeClicked = OnSkipTimeClicked;
        _managePopup.onSelectWatertankClicked = OnSelectWatertank;
        _shopPanel.onFishBuyButtonClicked = OnFishBuy;
        _shopPanel.onFishPutButtonClicked = OnFishPut;
        _shopPanel.onFishOutClicked = OnFishOut;
        Refresh();
        _shopPanel.ShowFishList(AquariumShopFishData.Datas);
        StartCoroutine(LevelUpRoutine());
    }

    /// <summary>
    /// Rebuilds the shown data from the saved aquarium: the tank, the manage popup and the shop.
    /// </summary>
    private void Refresh()
    {
        UserAquariumData user = UserAquariumData.Instance;
        Data = AquariumData.GetAquariumData(user, _decoPrefabContainer, _spriteContainer, _bgPrefabContainer, _spriteContainer);
        UserTankExpData expData = user.GetExpData(CurrentWatertankIndex);
        Data.nextExpTime = AquariumBooster.GetTargetTime(expData);
        Data.LevelData.rewardExp = expData.GetCurrentExp(TimeManager.Now);
        DataManager.DataContainer.aquariumData = Data;
        FishMax = Data.GetTankData(CurrentWatertankIndex).backgroundData.baseEnvCapacity;
        _waterTank.SetData(Data.GetTankData(CurrentWatertankIndex));
        _managePopup.SetAquariumData(Data).SelectTank(CurrentWatertankIndex);
        if (user.MaxLevelNow())
        {
            _managePopup.SetToMaxLevel();
        }
        else
        {
            _managePopup.SetGauge(user.Level, user.CurrLevelExp, user.CurrMaxExp);
        }
        AquariumShopFishData.UpdateDatas();
        _shopPanel.ShowFishList(AquariumShopFishData.Datas, false);
    }

    public void ShowManagePopup()
    {
        _managePopup.Show(CurrentWatertankIndex);
    }

    /// <summary>
    /// Watches an ad; watched to the end, it gives the level's ad bonus EXP.
    /// </summary>
    public void ShowAdForExp()
    {
        AquariumAdShower.ShowAd(delegate (bool watched)
        {
            if (!watched)
            {
                return;
            }
            UserAquariumData user = UserAquariumData.Instance;
            int bonus = AquariumRawData.LevelRawDataDict[user.Level].ad_bonus_exp;
            user.AddExp(bonus, TimeManager.Now);
            MyUtill.Log("[aquarium] Ad bonus: +" + bonus + " EXP");
            OnExpChanged();
        });
    }

    private void OnGetExpClicked(int exp)
    {
        UserAquariumData user = UserAquariumData.Instance;
        int before = user.Exp;
        if (!user.TryGetExp(CurrentWatertankIndex, TimeManager.Now))
        {
            MyUtill.Log("[aquarium] Nothing to collect in tank " + CurrentWatertankIndex);
            return;
        }
        MyUtill.Log("[aquarium] Collected " + (user.Exp - before) + " EXP, level " + user.Level);
        OnExpChanged();
    }

    private void OnSkipTimeClicked(int tankID)
    {
        UserTankExpData expData = UserAquariumData.Instance.GetExpData(tankID);
        int price = expData.ExpGetPrice(TimeManager.Now);
        AquariumBooster.LockCurrentBuyPrice(price);
        _getExpPopup.SetOnConfirm(delegate
        {
            if (!UserAquariumData.Instance.TrySkipTime(tankID, TimeManager.Now))
            {
                MyUtill.Log("[aquarium] Not enough gear: " + AquariumBooster.CachedPrice);
                return;
            }
            MyUtill.Log("[aquarium] Skipped " + AquariumData.SKIP_HOUR + " h for " + AquariumBooster.CachedPrice + " gear");
            Save();
            Refresh();
        });
        _getExpPopup.Show(price, expData.GetLeftExpOnSkip(TimeManager.Now));
    }

    private void OnSelectWatertank(int tankID)
    {
        CurrentWatertankIndex = tankID;
        Refresh();
    }

    private void OnFishBuy(int fishID)
    {
        AquariumShopFishData shopData = AquariumShopFishData.Dictionary[fishID];
        if (!shopData.buyable || Global.money < shopData.fishPrice)
        {
            MyUtill.Log("[aquarium] Can't buy fish " + fishID + (shopData.buyable ? ": not enough money" : ": not in the collection"));
            return;
        }
        Global.money -= shopData.fishPrice;
        UserAquariumData.Instance.AddNewFish(fishID);
        MyUtill.Log("[aquarium] Bought fish " + fishID + " for " + shopData.fishPrice);
        Save();
        Refresh();
    }

    private void OnFishPut(int fishID)
    {
        UserAquariumData user = UserAquariumData.Instance;
        if (!user.FishAddableInTank(fishID) || !user.HasEnoughCapacityToPutFish(CurrentWatertankIndex, fishID))
        {
            MyUtill.Log("[aquarium] Can't put fish " + fishID + (user.FishAddableInTank(fishID) ? ": the tank is full" : ": none left to put"));
            return;
        }
        user.PutFishToTank(CurrentWatertankIndex, fishID, TimeManager.Now);
        _soundPlayer.PlayAquaPutSound();
        MyUtill.Log("[aquarium] Put fish " + fishID + " in tank " + CurrentWatertankIndex);
        Save();
        Refresh();
    }

    private void OnFishOut(int fishID)
    {
        if (UserAquariumData.Instance.OutFishFromTank(CurrentWatertankIndex, fishID, TimeManager.Now) == null)
        {
            MyUtill.Log("[aquarium] No fish " + fishID + " in tank " + CurrentWatertankIndex);
            return;
        }
        MyUtill.Log("[aquarium] Took fish " + fishID + " out of tank " + CurrentWatertankIndex);
        Save();
        Refresh();
    }

    private void OnExpChanged()
    {
        Save();
        Refresh();
        if (!_levelUpRunning)
        {
            StartCoroutine(LevelUpRoutine());
        }
    }

    /// <summary>
    /// Each level reached and not yet rewarded shows the level-up popup; its confirm gives the reward.
    /// </summary>
    private IEnumerator LevelUpRoutine()
    {
        _levelUpRunning = true;
        UserAquariumData user = UserAquariumData.Instance;
        while (user.ExistsReward(TimeManager.Now))
        {
            int level = user.rewardedLevel + 1;
            AquariumLevelRawData levelData = AquariumRawData.LevelRawDataDict[level];
            AquariumLevelupPopup popup = Instantiate(_levelupPopup.gameObject, _levelupPopup.transform.parent).GetComponent<AquariumLevelupPopup>();
            popup.gameObject.SetActive(true);
            yield return popup.Show(new AquariumLevelupPopup.Data { level = level, rewardType = levelData.reward_type, rewardText = AquariumLevelRawData.GetRewardText(levelData.reward_type, levelData.reward_value) });
            yield return new WaitUntil(() => popup == null);
            AquariumUserLevelChecker.GiveUserLevelReward(level, user, TimeManager.Now);
            MyUtill.Log("[aquarium] Level " + level + " reward: " + AquariumLevelRawData.GetRewardText(levelData.reward_type, levelData.reward_value));
            Save();
            Refresh();
        }
        _levelUpRunning = false;
    }

    /// <summary>
    /// Money goes to the save table and the server save; the aquarium to its save table.
    /// </summary>
    private void Save()
    {
        DataManager.instance.saveData.money = Global.money;
        DBManager.SaveUserData();
        DBManager.SaveAquariumData();
        Global.SaveServerData();
    }
}
