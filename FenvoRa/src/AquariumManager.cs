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
    /// <summary>
    /// Uses the scene's manager if one exists. Otherwise it makes an empty one that survives scene
    /// loads; that one has no serialized references, so Start skips its set-up.
    /// </summary>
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
        // Searches the loaded scene on every call, and returns only active fish.
        return FindObjectsOfType<AquariumFishController>();
    }

    /// <summary>
    /// The instance ids of the fish now in the aquarium, joined with commas; the same keys
    /// SaveAquariumData writes each fish's row under.
    /// </summary>
    public string GetAquariumFishIds()
    {
        // For example, fish with ids 12 and -340 give "12,-340", and no fish gives an empty
        // string.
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
    [SerializeField] private AquariumShopTabPanel _shopTabPanel;
    [SerializeField] private AquariumDecoEditPanel _decoEditPanel;
    [SerializeField] private AquariumGullTalkBox _gullTalkBox;
    [SerializeField] private List<AquariumTutorialSequence> _tutorialSequences;

    public AquariumData Data { get; private set; }
    public int CurrentWatertankIndex { get; private set; }
    public WaterTank CurrentWatertank => _waterTank;
    /// <summary>
    /// A live view of the user's tank indexes, not a copy.
    /// </summary>
    public ICollection<int> tankEntities => UserAquariumData.Instance.tankIndexes;
    public List<AquariumFish> FishList => _waterTank.Fishes;
    public Bounds BoundData => _aquariumCamera.Bound();
    public Dictionary<string, AquariumDeco> liveDecos = new Dictionary<string, AquariumDeco>();
    public SpriteRenderer DecoNoneSpriteRenderer;
    public int DecoSortingOrderBack = -100;
    public int DecoSortingOrderFront = 100;
    public float TimeStepInitLoreTime;
    public LoreTimer Timer = new LoreTimer();

    /// <summary>
    /// A decoration's lore (its particles) plays for loreDuration seconds from the time it is measured at.
    /// </summary>
    public class LoreTimer
    {
        public float loreDuration = 3f;

        /// <summary>
        /// loreTime is in Time.time seconds. Measured at 10 s, it plays while the time is under 13
        /// s.
        /// </summary>
        public bool IsPlayInvenLora(float loreTime)
        {
            return Time.time < loreTime + loreDuration;
        }
    }

    /// <summary>
    /// The shown tank's fish capacity.
    /// </summary>
    public static int FishMax;
    /// <summary>
    /// Needs Data, which Refresh sets; it cannot be read before the first Refresh.
    /// </summary>
    public static int DecoCountExceptWall => instance.Data.GetTankData(instance.CurrentWatertankIndex).CurrDecoCount;
    public static DecoPrefabRoot DECO_PREFAB_ROOT = new DecoPrefabRoot();

    public class DecoPrefabRoot
    {
        public Transform FindDecoChild(int decoID, int tankID)
        {
            // Destroyed decorations compare equal to null and are skipped. The first match wins,
            // and no match gives null.
            AquariumDeco deco = instance.liveDecos.Values.FirstOrDefault(x => x != null && x.GetData().decoId == decoID && x.GetData().tankID == tankID);
            return deco != null ? deco.transform : null;
        }
    }

    public static void UpdateFishCount()
    {
        // Selecting the current tank again redraws the popup with the new fish count.
        instance._managePopup.SelectTank(instance.CurrentWatertankIndex);
    }

    /// <summary>
    /// True when the decoration's water flow is what lets the tank hold its fish.
    /// </summary>
    public bool isWaterFlowCheck(int decoFishCapacity)
    {
        // A capacity of zero or below gives false.
        return decoFishCapacity > 0;
    }

    public void HideCurrentWatertankButtonPopups()
    {
        _getExpPopup.Hide();
    }

    /// <summary>
    /// Keeps OnExpChanged from starting a second level-up routine while one is already showing
    /// popups.
    /// </summary>
    private bool _levelUpRunning;

    private void Awake()
    {
        // Only the configured scene manager claims the static instance.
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
        // The raw data must be loaded before the shop data below reads FishRawDatas.
        AquariumRawData.Load();
        if (UserAquariumData.Instance == null)
        {
            UserAquariumData.Instance = new UserAquariumData();
            UserAquariumData.Instance.Init();
        }
        if (!UserAquariumData.Instance.ExistsWaterTank())
        {
            // A player with no tank gets one, stamped with the current time.
            UserAquariumData.Instance.AddNewWaterTank(TimeManager.Now);
        }
        // Cleared first so that opening the scene again does not list every fish twice.
        AquariumShopFishData.Datas.Clear();
        AquariumShopFishData.Dictionary.Clear();
        foreach (AquariumFishRawData raw in AquariumRawData.FishRawDatas)
        {
            // A fish can be bought only once its collection entry exists.
            AquariumShopFishData shopData = new AquariumShopFishData { fishId = raw.id, fishSize = raw.fishInfo.fish_size, fishSprite = ResourceManager.GetSprite(raw.fishInfo.filename), fishNameKey = raw.fishInfo.name, fishPrice = raw.aqua_price, exp = raw.aqua_exp_per_hour, fishCapacity = raw.aqua_capacity, buyable = CollectionManager.Instance.GetCollectionData(raw.id) != null };
            AquariumShopFishData.Datas.Add(shopData);
            AquariumShopFishData.Dictionary[raw.id] = shopData;
        }
        // Handlers are wired before Refresh and the first shop list, so the first screen already
        // responds.
        _managePopup.onGetExpClicked = OnGetExpClicked;
        _managePopup.onSkipTimeClicked = OnSkipTimeClicked;
        _managePopup.onSelectWatertankClicked = OnSelectWatertank;
        _shopPanel.onFishBuyButtonClicked = OnFishBuy;
        _shopPanel.onFishPutButtonClicked = OnFishPut;
        _shopPanel.onFishOutClicked = OnFishOut;
        _shopPanel.onDecoBuyButtonClicked = OnDecoBuy;
        _shopPanel.onDecoPutButtonClicked = OnDecoPut;
        _shopPanel.onDecoOutButtonClicked = OnDecoOut;
        _shopPanel.onBgBuyButtonClicked = OnBgBuy;
        _shopPanel.onBgSetButtonClicked = OnBgSet;
        _shopTabPanel.onClick = OnShopTabClicked;
        _waterTank.onDownDeco = OnDownDeco;
        _waterTank.onUpDeco = OnUpDeco;
        _waterTank.onTouchFish = OnTouchFish;
        _decoEditPanel.onMoveToForwardClicked = OnMoveDecoToForward;
        _decoEditPanel.onMoveToBackwardClicked = OnMoveDecoToBackward;
        _decoEditPanel.onConfirmClicked = _decoEditPanel.Hide;
        Refresh();
        _shopPanel.ShowFishList(AquariumShopFishData.Datas);
        // The level-up and tutorial routines both start here and run side by side.
        StartCoroutine(LevelUpRoutine());
        if (!UserAquariumData.Instance.FinishedTutorial())
        {
            StartCoroutine(TutorialRoutine());
        }
    }

    /// <summary>
    /// Rebuilds the shown data from the saved aquarium: the tank, the manage popup and the shop.
    /// </summary>
    private void Refresh()
    {
        UserAquariumData user = UserAquariumData.Instance;
        // Data is rebuilt from the saved aquarium on every call. Anything read from the old Data
        // is stale after this.
        Data = AquariumData.GetAquariumData(user, _decoPrefabContainer, _spriteContainer, _bgPrefabContainer, _spriteContainer);
        UserTankExpData expData = user.GetExpData(CurrentWatertankIndex);
        Data.nextExpTime = AquariumBooster.GetTargetTime(expData);
        // The EXP this tank has built up by now, ready to collect.
        Data.LevelData.rewardExp = expData.GetCurrentExp(TimeManager.Now);
        // Shared through DataContainer, so other screens see the same object.
        DataManager.DataContainer.aquariumData = Data;
        FishMax = user.GetTankCapacity(CurrentWatertankIndex);
        _waterTank.SetData(Data.GetTankData(CurrentWatertankIndex));
        _managePopup.SetAquariumData(Data).SelectTank(CurrentWatertankIndex);
        // At max level the gauge is replaced by the max-level display.
        if (user.MaxLevelNow())
        {
            _managePopup.SetToMaxLevel();
        }
        else
        {
            _managePopup.SetGauge(user.Level, user.CurrLevelExp, user.CurrMaxExp);
        }
        AquariumShopFishData.UpdateDatas();
        AquariumShopDecoData.UpdateDatas(_spriteContainer);
        AquariumShopBgData.UpdateDatas(_spriteContainer);
        // Redraws the open tab without reset.
        ShowShopList(_shopPanel.CurrentTab, false);
    }

    private void ShowShopList(AquariumShopPanel.Tab tab, bool reset)
    {
        if (tab == AquariumShopPanel.Tab.Deco)
        {
            _shopPanel.ShowDecoList(AquariumShopDecoData.Datas, reset);
        }
        else if (tab == AquariumShopPanel.Tab.Bg)
        {
            _shopPanel.ShowBgList(AquariumShopBgData.Datas);
        }
        else
        {
            _shopPanel.ShowFishList(AquariumShopFishData.Datas, reset);
        }
    }

    /// <summary>
    /// The shop's tabs: 0 fish, 1 decorations, 2 backgrounds.
    /// </summary>
    public void OnShopTabClicked(int index)
    {
        // No range check is made here. Any index other than 1 or 2 shows the fish list, which is
        // ShowShopList's default.
        ShowShopList((AquariumShopPanel.Tab)index, true);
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
            // The bonus is read for the level before AddExp, so a level reached through this bonus
            // does not change its size.
            int bonus = AquariumRawData.LevelRawDataDict[user.Level].ad_bonus_exp;
            user.AddExp(bonus, TimeManager.Now);
            MyUtill.Log("[aquarium] Ad bonus: +" + bonus + " EXP");
            OnExpChanged();
        });
    }

    private void OnGetExpClicked(int exp)
    {
        UserAquariumData user = UserAquariumData.Instance;
        // Kept only to log how much this collection added.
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
        // The price is fixed when the popup opens. The confirm later logs CachedPrice rather than
        // a new price.
        AquariumBooster.LockCurrentBuyPrice(price);
        _getExpPopup.SetOnConfirm(delegate
        {
            // Acts on the tankID captured here, even if another tank is selected before
            // confirming.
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
        // The indexer throws for an id missing from the shop dictionary.
        AquariumShopFishData shopData = AquariumShopFishData.Dictionary[fishID];
        // Equal money is enough; for example, 500 money buys a fish priced 500 and leaves 0.
        if (!shopData.buyable || Global.money < shopData.fishPrice)
        {
            MyUtill.Log("[aquarium] Can't buy fish " + fishID + (shopData.buyable ? ": not enough money" : ": not in the collection"));
            return;
        }
        // Paid before the fish is added. Save then writes both the money and the aquarium.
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
            // The reason is worked out again: when the fish is addable, the failed check was the
            // tank's capacity.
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
        // Null means the fish was not in this tank, and nothing is saved.
        if (UserAquariumData.Instance.OutFishFromTank(CurrentWatertankIndex, fishID, TimeManager.Now) == null)
        {
            MyUtill.Log("[aquarium] No fish " + fishID + " in tank " + CurrentWatertankIndex);
            return;
        }
        MyUtill.Log("[aquarium] Took fish " + fishID + " out of tank " + CurrentWatertankIndex);
        Save();
        Refresh();
    }

    private void OnDecoBuy(int decoID)
    {
        AquariumShopDecoData shopData = AquariumShopDecoData.Dictionary[decoID];
        // The cost type picks which currency is checked and charged.
        bool gear = shopData.costType == AquariumObjCostType.Gear;
        if (!shopData.buyable || (gear ? Global.gear : Global.money) < shopData.price)
        {
            MyUtill.Log("[aquarium] Can't buy deco " + decoID + (shopData.buyable ? (gear ? ": not enough gear" : ": not enough money") : ": no more to buy"));
            return;
        }
        if (gear)
        {
            Global.gear -= shopData.price;
        }
        else
        {
            Global.money -= shopData.price;
        }
        UserAquariumData.Instance.AddNewDeco(decoID);
        MyUtill.Log("[aquarium] Bought deco " + decoID + " for " + shopData.price);
        Save();
        Refresh();
    }

    private void OnDecoPut(int decoID)
    {
        UserAquariumData user = UserAquariumData.Instance;
        if (!user.DecoAddableInTank(decoID) || !user.HasEnoughCapacityToPutDeco(CurrentWatertankIndex, decoID))
        {
            MyUtill.Log("[aquarium] Can't put deco " + decoID + (user.DecoAddableInTank(decoID) ? ": no room for decorations" : ": none left to put"));
            return;
        }
        user.PutDecoToTank(CurrentWatertankIndex, decoID);
        _soundPlayer.PlayAquaPutSound();
        MyUtill.Log("[aquarium] Put deco " + decoID + " in tank " + CurrentWatertankIndex);
        Save();
        Refresh();
    }

    private void OnDecoOut(int decoID)
    {
        if (UserAquariumData.Instance.OutDecoFromTank(decoID, CurrentWatertankIndex) == null)
        {
            MyUtill.Log("[aquarium] No deco " + decoID + " in tank " + CurrentWatertankIndex);
            return;
        }
        MyUtill.Log("[aquarium] Took deco " + decoID + " out of tank " + CurrentWatertankIndex);
        Save();
        Refresh();
    }

    private AquariumDeco _editDeco;

    private void OnDownDeco(AquariumDeco deco)
    {
        // Kept so the edit panel's front and back buttons act on this decoration.
        _editDeco = deco;
        _decoEditPanel.Show();
    }

    /// <summary>
    /// A deco let go stays where it was moved to.
    /// </summary>
    private void OnUpDeco(AquariumDeco deco)
    {
        // Saves the new position without calling Refresh, so the tank objects are not rebuilt.
        AquariumDecoData data = deco.GetData();
        UserAquariumData.Instance.SetDecoData(data);
        MyUtill.Log("[aquarium] Deco " + data.decoId + " placed at (" + data.position.x.ToString("0.##") + ", " + data.position.y.ToString("0.##") + ")");
        Save();
    }

    public void OnMoveDecoToForward()
    {
        SetEditDecoForward(true);
    }

    public void OnMoveDecoToBackward()
    {
        SetEditDecoForward(false);
    }

    private void SetEditDecoForward(bool forward)
    {
        if (_editDeco == null)
        {
            return;
        }
        if (forward)
        {
            _editDeco.MoveToFront();
        }
        else
        {
            _editDeco.MoveToBack();
        }
        // onForward is saved so the front or back order is restored the next time the tank is
        // built.
        _editDeco.GetData().onForward = forward;
        UserAquariumData.Instance.SetDecoData(_editDeco.GetData());
        MyUtill.Log("[aquarium] Deco " + _editDeco.GetData().decoId + (forward ? " to the front" : " to the back"));
        Save();
    }

    private void OnBgBuy(int bgID)
    {
        AquariumShopBgData shopData = AquariumShopBgData.Dictionary[bgID];
        bool gear = shopData.costType == AquariumObjCostType.Gear;
        if (!shopData.buyable || (gear ? Global.gear : Global.money) < shopData.price)
        {
            MyUtill.Log("[aquarium] Can't buy background " + bgID + (shopData.buyable ? (gear ? ": not enough gear" : ": not enough money") : ": already bought"));
            return;
        }
        if (gear)
        {
            Global.gear -= shopData.price;
        }
        else
        {
            Global.money -= shopData.price;
        }
        UserAquariumData.Instance.AddNewBg(bgID);
        MyUtill.Log("[aquarium] Bought background " + bgID + " for " + shopData.price);
        Save();
        Refresh();
    }

    private void OnBgSet(int bgID)
    {
        AquariumShopBgData shopData = AquariumShopBgData.Dictionary[bgID];
        // Putable is false both while the background is in use and before it is bought, as the
        // message shows.
        if (!shopData.Putable || !UserAquariumData.Instance.HasEnoughFishCapacityToChangeBg(CurrentWatertankIndex, bgID))
        {
            MyUtill.Log("[aquarium] Can't set background " + bgID + (shopData.Putable ? ": too many fish for it" : shopData.useNow ? ": in use" : ": not bought"));
            return;
        }
        UserAquariumData.Instance.SetBg(CurrentWatertankIndex, bgID);
        MyUtill.Log("[aquarium] Set background " + bgID + " on tank " + CurrentWatertankIndex);
        Save();
        Refresh();
    }

    /// <summary>
    /// A touched fish says how it feels.
    /// </summary>
    private void OnTouchFish(AquariumFish fish)
    {
        // Random.Range with ints excludes its maximum, so the +1 lets Fun be picked too.
        AquariumFishEmotion emotion = (AquariumFishEmotion)UnityEngine.Random.Range((int)AquariumFishEmotion.Neutral, (int)AquariumFishEmotion.Fun + 1);
        fish.TalkBox.Show(emotion);
        MyUtill.Log("[aquarium] Fish " + fish.Data.fishId + ": " + emotion);
    }

    /// <summary>
    /// The first visit: the gull talks through the steps; each ends by a touch, a button or a time.
    /// The finished tutorial is saved and not shown again.
    /// </summary>
    private IEnumerator TutorialRoutine()
    {
        FirebaseManager.LogAquariumTutorialStartFunnel();
        bool touched = false;
        // One handler serves every step. The flag is reset at the start of each step, so an
        // earlier touch cannot end the next step.
        _gullTalkBox.onClickBg = () => touched = true;
        foreach (AquariumTutorialSequence step in _tutorialSequences)
        {
            touched = false;
            if (step.showTalkbox)
            {
                _gullTalkBox.Show(Global.GetText(step.talkboxTextKey), 0f);
            }
            if (step.endType == AquariumTutorialEndSeqType.touchAny)
            {
                yield return new WaitUntil(() => touched);
            }
            else if (step.endType == AquariumTutorialEndSeqType.touchButton)
            {
                // GameObject.Find returns only active objects with that exact name.
                UnityEngine.UI.Button button = GameObject.Find(step.endButtonKey).GetComponent<UnityEngine.UI.Button>();
                bool clicked = false;
                UnityEngine.Events.UnityAction onClick = () => clicked = true;
                button.onClick.AddListener(onClick);
                yield return new WaitUntil(() => clicked);
                // Removed so the tutorial's listener does not stay on the button afterwards.
                button.onClick.RemoveListener(onClick);
            }
            else if (step.endType == AquariumTutorialEndSeqType.time)
            {
                yield return new WaitForSeconds(step.endTime);
            }
            if (step.talkBoxType != AquariumTutorialTalkboxType.notHidePrevious)
            {
                _gullTalkBox.Hide();
            }
        }
        _gullTalkBox.onClickBg = null;
        // Marked finished only after the last step, so leaving midway shows the tutorial again.
        UserAquariumData.Instance.SetToFinishedTutorial();
        MyUtill.Log("[aquarium] Tutorial finished");
        Save();
        FirebaseManager.LogAquariumTutorialEndFunnel();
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
            // Rewards go in level order, one popup at a time, until no reward is left.
            int level = user.rewardedLevel + 1;
            AquariumLevelRawData levelData = AquariumRawData.LevelRawDataDict[level];
            // A clone of the template popup, made active because the template may be hidden.
            AquariumLevelupPopup popup = Instantiate(_levelupPopup.gameObject, _levelupPopup.transform.parent).GetComponent<AquariumLevelupPopup>();
            popup.gameObject.SetActive(true);
            yield return popup.Show(new AquariumLevelupPopup.Data { level = level, rewardType = levelData.reward_type, rewardText = AquariumLevelRawData.GetRewardText(levelData.reward_type, levelData.reward_value) });
            // Waits for the popup to be destroyed. The reward is given only after that.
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
        // Money is copied into saveData before the writes, so it is saved together with them.
        DataManager.instance.saveData.money = Global.money;
        DBManager.SaveUserData();
        DBManager.SaveAquariumData();
        Global.SaveServerData();
    }
}
