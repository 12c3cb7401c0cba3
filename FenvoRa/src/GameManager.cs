/*
 * Runs one dive of the in-game scene, from start to the move into the Result scene. Start waits
 * for the save data, loads per-round data and music, and then GameStartRoutine picks the stage,
 * resets the catch and the diver, and plays the waves. A failed dive goes through CoGameOver and
 * GameContinue, which either opens a continue offer or calls Result. Result ends the dive once,
 * banks the gold, opens a result canvas and starts CoResult, which waits on the canvas before
 * changing scene. The state field gates these steps as it moves through Init, Ready, Playing, End
 * and NextStage, while item use, combo decay and catch counting run alongside.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using UnityEngine.Events;
using DG.Tweening;

public class GameManager : MonoBehaviour
{
    #region [singleton]

    /// <summary>
    /// Set by the first Awake only. Later copies log an error and leave it pointing at the first.
    /// </summary>
    static GameManager _instance;
    public static GameManager instance
    {
        get
        {
            return _instance;
        }
    }

    #endregion

    // 상태
    public E.IngameState state;

    public PlayerCharacter character;
    public E.ConsumableItem currentUseItemType;
    public int totalPrice;
    /// <summary>
    /// Counts each item type thrown in this dive. A type appears only after its first use.
    /// </summary>
    public Dictionary<E.ConsumableItem, int> consumableItemUseCount = new Dictionary<E.ConsumableItem, int>();

    //skill item
    //Slime,Bomb,ChaingyeolGisatti,DreamWhale,SoongOlYong,JungDragon

    //etc
    public Material[] kingSizeFishMaterials;
    /// <summary>
    /// GameContinue offers a continue only in NotCount or Count. Continue overwrites this with the
    /// kind the player took, and a GameContinue that runs to its end resets it to NotCount.
    /// </summary>
    private E.ContinueState continueState = E.ContinueState.NotCount;
    /// <summary>
    /// Starts at -1. ReleaseItem skips the DreamWhale and SoongOlYong throws only while it is 0.
    /// </summary>
    private int currentDreamWhaleState = -1;
    public System.Action OnResult;
    private bool isShowAd = false;
    /// <summary>
    /// Continues offered during this GameManager's life, counted next to the shared
    /// ContinueCount.count that decides whether an offer is made.
    /// </summary>
    private int continueCount = 0;
    // 연계보너스

    // 현재 콤보 지속 시간
    private float currentComboTime = 0f;

    // 최대 콤보 지속 시간(콤보 시간이 최대를 초과하면 콤보 반정도 날림)
    float maxComboTime = 8f;

    // 콤보
    public int _combo = 0;

    /// <summary>
    /// A second instance returns before setting state or the tooltip, so it keeps its serialized
    /// state value. The GameController object's TooltipButton1 is switched on only in the Tutorial
    /// and Guide scenes and off in every other scene.
    /// </summary>
    private void Awake()
    {
        // singleton
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Debug.LogError("GameManager singleton fail");
            return;
        }
        state = E.IngameState.Init;

        GameObject _GameManagerObj = GameObject.FindWithTag("GameController");

        if (_GameManagerObj != null)
        {
            TooltipButton1 temp = _GameManagerObj.GetComponent<TooltipButton1>();

            // 가이드의 - 튜토리얼 부분 if 문에 묶어줌
            if (SceneManager.GetActiveScene().name == "Tutorial" || SceneManager.GetActiveScene().name == "Guide")
            {
                GameObject.FindWithTag("GameController").GetComponent<TooltipButton1>().enabled = true;
            }
            else
            {
                GameObject.FindWithTag("GameController").GetComponent<TooltipButton1>().enabled = false;
            }
        }

    }

    /// <summary>
    /// Waits 0.3 s of real time, then checks each frame for the first non-null material; with an
    /// empty or all-null array it keeps checking forever. When it finds one, it starts a two-second
    /// linear tween. Once that tween starts, it launches a black-to-white _Color tween on the
    /// material; both loop back and forth without end. The coroutine then ends, so only that first
    /// material is animated.
    /// </summary>
    private IEnumerator KingSizeOutlineColorChangeLoop()
    {
        yield return new WaitForSecondsRealtime(0.3f);
        while (true)
        {
            yield return null;
            for (int i = 0; i < kingSizeFishMaterials.Length; i++)
            {
                Material mat = kingSizeFishMaterials[i];
                if (mat != null)
                {
                    float x = 0;
                    Color color = Color.black;
                    // SetLink ties both tweens to this GameObject, so they are killed with it. The
                    // null check inside covers the material being destroyed while the tween runs.
                    DOTween.To(() => x, y => x = y, 1, 2).SetEase(Ease.Linear).SetLink(gameObject).OnStart(() =>
                    {
                        DOTween.To(() => color, y => color = y, Color.white, 2).SetEase(Ease.Linear).SetLink(gameObject).OnUpdate(() =>
                        {
                            if (mat != null)
                            {
                                mat.SetColor("_Color", color);
                            }
                        }).SetLoops(-1, LoopType.Yoyo);
                    }).SetLoops(-1, LoopType.Yoyo);
                    yield break;
                }
            }
        }
    }

    /// <summary>
    /// After the end of the first frame, asks the pool once for RadProcessor and EffectManager.
    /// </summary>
    private IEnumerator ReadyPool()
    {
        yield return new WaitForEndOfFrame();
        ResourceManager.instance.GetGameObjectFromPool("RadProcessor");
        ResourceManager.instance.GetGameObjectFromPool("EffectManager");
    }

    /// <summary>
    /// The order matters here. The king-size materials load before the outline loop starts, and
    /// everything after the WaitUntil reads save data, so it runs only once GameProxy reports that
    /// loading has finished.
    /// </summary>
    IEnumerator Start()
    {
        if (SRDebug.Instance.IsDebugPanelVisible)
            SRDebug.Instance.HideDebugPanel();

        kingSizeFishMaterials = Resources.LoadAll<Material>("Material1/KingSizeFish");
        StartCoroutine(KingSizeOutlineColorChangeLoop());
        StartCoroutine(ReadyPool());

        FindObjectOfType<UIManager>().BlackImaegFadeOut(0.2f);
        if (MakeAquariumGlobal.instance != null)
        {
            MakeAquariumGlobal.instance.aquariumState = AquariumState.none;
        }
        character = FindObjectOfType<PlayerCharacter>();
        yield return new WaitUntil(() => GameProxy.instance.saveData.IsDataLoadFinish());
        LoadLikabilityData();
        JunDataMasterList.Instance.LoadJunData();
        MissionManager.instance.DayMissionCheck();
        MissionManager.instance.UpdateTownCheck();
        ConsumableItemProxy.instance.ResetCount();

        //UIManager
        UIManager.instance.UpdateInGameText();
        UIManager.instance.SwitchVisibilityGameText(false);

        // On day 1 the village's first-day notification is switched on.
        if (FindObjectOfType<StageManager>().day == 1)
        {
            GameProxy.instance.villageSaveData.isFirstDayNotificationOn = true;
        }

        // The out-game music starts first, then the tutorial or start music is played on top of it
        // by a second PlayOneShot.
        SoundManager.instance.PlayOneShot(SoundManager.instance.bgm[LayerManager.OutGameMusicNomal], 1);
        GameProxy.instance.dayMission.playCountCurrent += 1;
        TutorialManager tempTutorial = FindObjectOfType<TutorialManager>();

        // In a scene with a TutorialManager, the diver's gold is reset to 0 before play.
        if (tempTutorial != null)
        {
            character.statHandler.Gold = 0;
            SoundManager.instance.PlayOneShot(SoundManager.instance.bgm[LayerManager.Tutorial], 1);
            // A tutorial not yet finished steps through its panel.
            if (TutorialManager.isActive)
                UIManager_Ingame.instance.ShowTutorialPanel();
        }
        else
        {
            SoundManager.instance.PlayOneShot(SoundManager.instance.bgm[LayerManager.Start], 1);
        }
        // GameStartRoutine runs as its own coroutine, so Start ends without waiting for the stage
        // to be built.
        StartCoroutine(GameStartRoutine());
    }

    /// <summary>
    /// Sets up the chosen stage (its deep-sea twin when the deep sea was picked) and the diver,
    /// then plays the stage's waves.
    /// </summary>
    private IEnumerator GameStartRoutine()
    {
        // Resumes after the next physics step. The state is Ready while the stage is built and
        // becomes Playing only after the diver is set up; Result checks for Playing.
        yield return new WaitForFixedUpdate();
        state = E.IngameState.Ready;
        int stageId = StageManager.instance.StageId;
        int deepSeaId;
        // The deep-sea id is used only if the normal stage has a mapping and that id also exists
        // in StageData. For example, with DeepSea on, stage 3 mapped to 103 plays 103, but if 103
        // has no data, stage 3 plays.
        if (WaveManager.DeepSea && StageData.NormalSeaToDeepSeaDictionary.TryGetValue(stageId, out deepSeaId) && StageData.Dictionary.ContainsKey(deepSeaId))
            stageId = deepSeaId;
        StageManager.instance.Init(stageId);
        // A stage has been started, so the continue offer can be made from now on.
        LCUser.SetBool("isFirstStage", true);
        // catchFishList is static and outlives the scene, so it is cleared here before the new
        // dive's catches are added.
        catchFishList.Clear();
        totalPrice = 0;
        character.Init();
        state = E.IngameState.Playing;
        // The special stage's controller (only in its scene) watches the waves for its boss.
        NyantlantisController nyantlantis = FindObjectOfType<NyantlantisController>();
        if (nyantlantis != null)
            nyantlantis.InitNyantlantis();
        // The waves are read for the chosen stageId, so a deep-sea swap also changes the waves.
        StartCoroutine(FishFactory.Instance.CoPlayWaves(DataManager.instance.GetStageData(stageId).waves));
    }

    /// <summary>
    /// The method is Called upon landing on a fishing ground.
    /// </summary>
    public void Land()
    {
        // If CoResult starts while the state is still Playing, it only fades to black after two
        // seconds and stops. The scene changes only once Result has set End.
        StartCoroutine(CoResult());
    }

    public void GameOver()
    {
        StartCoroutine(CoGameOver());
    }

    /// <summary>
    /// Waits one frame and ends every Fish in the scene, then chooses between a continue offer and
    /// the result.
    /// </summary>
    private IEnumerator CoGameOver()
    {
        yield return null;
        foreach (var fish in FindObjectsOfType<Fish>())
        {
            fish.OnEndGame();
        }
        GameContinue();
    }

    private void GameContinue()
    {
        // Continues are offered only outside the Tutorial scene, and only after GameStartRoutine
        // has saved isFirstStage as true.
        if (SceneManager.GetActiveScene().name != "Tutorial" && LCUser.GetBool("isFirstStage"))
        {
            if (continueState == E.ContinueState.NotCount || continueState == E.ContinueState.Count)
            {
                var _continueCount = ContinueCount.count;

                // With ContinueCount.count at 0, 1 or 2, the continue canvas opens, the count goes
                // up, and the method returns without Result, so the dive waits on the offer. From
                // 3 on, this offer is no longer made.
                if (_continueCount < 3)
                {
                    LayerManager.instance.GetCanvasLayer<UI.GameContinueCanvas>().Open();
                    GameContinueTime.Instance.StartTimeCount();
                    isShowAd = true;
                    ContinueCount.count = _continueCount + 1;
                    continueCount++;
                    return;
                }
                else if (GameProxy.instance.roundData.dayCount > 2)
                {
                    LayerManager.instance.GetCanvasLayer<UI.GameContinueCanvasForDouble>().Open();
                    GameContinueTime.Instance.StartTimeCount();
                    isShowAd = false;
                }
                else
                {
                    isShowAd = false;
                }
            }
            continueState = E.ContinueState.NotCount;
        }
        else
        {
            isShowAd = false;
        }

        Result();
    }

    /// <summary>
    /// Called when the Ingame Result Screen Ad is closed or fails. Calls Result.
    /// </summary>
    public void ShowAdCallback(bool isSuccess)
    {
        // isSuccess is not read, so success and failure both lead to Result.
        isShowAd = false;
        Result();
    }

    /// <summary>
    /// Runs at most once per dive: it returns on any call when the state is not Playing, and the
    /// state moves to End before anything else. It then ends the fish, sets the diver to idle on a
    /// declining climb, and banks the dive's gold and bonus pearls.
    /// </summary>
    public void Result()
    {
        if (state != E.IngameState.Playing)
        {
            return;
        }
        state = E.IngameState.End;
        UIManager.instance.SwitchVisibilityGameText(true);
        GameProxy.instance.statistics.bestFishType = E.FishType.Normal;

        foreach (var fish in FindObjectsOfType<Fish>())
        {
            fish.OnEndGame();
        }

        PlayerCharacter player = FindObjectOfType<PlayerCharacter>();
        player.animController.ChangeState(E.PlayerState.Idle);
        player.climbController.CurrentClimbingState = E.ClimbingState.Decline;
        player.onEnd = true;
        player.animController.PrintState();

        // [일일 조건] 일일당 '새로운 종'을 몇 종을 낚았는가
        MissionManager.instance.CheckMissionCount(MissionManager.TERM_VALUE.GET_NEW_FISH);

        //StageOver Coin
        GameProxy.instance.AddMoney(character.statHandler.Gold);

        // 아쿠아리움 패스: [조건 추가] 진주 획득 포인트
        AquariumPassProxy.instance.AddPointSpecialBonus(character.statHandler.bonusPearl);

        // For example, roundData.day 7 opens GameResultCanvas with the fish still in the scene,
        // while day 8 or day 0 opens GameResultCanvasDayEnd. Both branches start CoResult.
        if (GameProxy.instance.roundData.day >= 1 && GameProxy.instance.roundData.day < 8)
        {
            UI.GameResultCanvas canvas = LayerManager.instance.GetCanvasLayer<UI.GameResultCanvas>();
            canvas.ShowResultFish(FindObjectsOfType<Fish>());
            canvas.Open();
            StartCoroutine(CoResult());
        }
        else
        {
            UI.GameResultCanvasDayEnd canvas = LayerManager.instance.GetCanvasLayer<UI.GameResultCanvasDayEnd>();
            canvas.Open();
            StartCoroutine(CoResult());
        }
        // The dive was the day's round: the day ends with it.
        Global.NextDay();
    }

    /// <summary>
    /// Half a second after being started, sets the camera's minimum size to 4.3 and sets the
    /// land-start sizing flag. It runs alongside the scene change.
    /// </summary>
    private IEnumerator MoveCameraRoutine()
    {
        yield return new WaitForSeconds(0.5f);

        CameraCtrl cameraCtrl = FindObjectOfType<CameraCtrl>();

        cameraCtrl.MinSize = 4.3f;
        cameraCtrl.startingCameraSizeByLand = true;
    }

    /// <summary>
    /// After two seconds, stops with a fade if the dive has not reached End. Otherwise it waits
    /// frame by frame while a SodOrder day event is active or the result canvas is loading, and
    /// then until that canvas shows the fish. It always waits on GameResultCanvas, even when the
    /// day-end canvas was the one opened. After 0.3 s more it hides TownRoot, checks End again,
    /// moves to NextStage and loads the Result scene.
    /// </summary>
    private IEnumerator CoResult()
    {
        yield return new WaitForSeconds(2f);

        if (state != E.IngameState.End)
        {
            UIManager.instance.BlackImageProductionByObjectPositionSet(character.transform, true);

            yield break;
        }

        var ingameResult = LayerManager.instance.GetCanvasLayer<UI.GameResultCanvas>();

        while ((DayEvent.instance != null && DayEvent.instance.Type == E.DayEvent.SodOrder) || ingameResult.IsLoading)
        {
            yield return null;
        }

        while (!ingameResult.IsShowFish)
        {
            yield return null;
        }

        yield return new WaitForSeconds(0.3f);

        var townRoot = GameObject.Find("TownRoot");
        if (townRoot != null)
            townRoot.SetActive(false);

        if (state != E.IngameState.End)
        {
            UIManager.instance.BlackImageProductionByObjectPositionSet(character.transform, true);

            yield break;
        }

        state = E.IngameState.NextStage;

        UIManager.instance.BlackImageProductionByObjectPositionSet(character.transform);
        StartCoroutine(MoveCameraRoutine());
        SceneChanger.instance.SceneChange("Result");
    }

    /// <summary>
    /// Only readies the item. Nothing is spent until ReleaseItem, and CancelItem clears the choice.
    /// </summary>
    public void CastItem(E.ConsumableItem type)
    {
        currentUseItemType = type;
        character.ReadyItem(type);
    }

    public void ReleaseItem()
    {
        // None and ChaingyeolGisatti return before anything is thrown, logged or counted.
        // DreamWhale and SoongOlYong also return while currentDreamWhaleState is 0. Each other
        // type calls its own Use method before the shared steps below.
        switch (currentUseItemType)
        {
            case E.ConsumableItem.None:
                return;
            case E.ConsumableItem.Slime:
                ConsumableItemProxy.instance.UseSlime();
                break;
            case E.ConsumableItem.Bomb:
                ConsumableItemProxy.instance.UseBomb();
                break;
            case E.ConsumableItem.ChaingyeolGisatti:
                return;
            case E.ConsumableItem.DreamWhale:
                if (currentDreamWhaleState == 0)
                {
                    return;
                }
                else
                {
                    ConsumableItemProxy.instance.UseDreamWhale();
                }
                break;
            case E.ConsumableItem.SoongOlYong:
                if (currentDreamWhaleState == 0)
                {
                    return;
                }
                else
                {
                    ConsumableItemProxy.instance.UseSoongOlyong();
                }
                break;
            case E.ConsumableItem.JungDragon:
                ConsumableItemProxy.instance.UseJungDragon();
                break;
        }

        // The throw aims at the world point under the pointer, converted through the main camera.
        character.ThrowItem(currentUseItemType, Camera.main.ScreenToWorldPoint(Input.mousePosition));
        FirebaseManager.Event_UseResource(E.ResourceType.ConsumableItem, currentUseItemType.ToString(), 1);
        ConsumableItemProxy.instance.UseItem(currentUseItemType);

        if (!consumableItemUseCount.ContainsKey(currentUseItemType))
        {
            consumableItemUseCount.Add(currentUseItemType, 1);
        }
        else
        {
            consumableItemUseCount[currentUseItemType]++;
        }

        // Setting the type back to None makes a second release without a new CastItem return at
        // once, through the None case.
        currentUseItemType = E.ConsumableItem.None;

        // A running total kept in LCUser across sessions.
        LCUser.SetInt("UsedItemCount", LCUser.GetInt("UsedItemCount") + 1);
    }

    public void CancelItem()
    {
        currentUseItemType = E.ConsumableItem.None;
        character.CancelItem();
        // The sum of five item counts; ChaingyeolGisatti is not part of it. Only when the sum is
        // above 0 is the select sound played and every child of the item bar shown again.
        int count = ConsumableItemProxy.instance.slimeCount + ConsumableItemProxy.instance.bombCount + ConsumableItemProxy.instance.dreamWhaleCount + ConsumableItemProxy.instance.SooongOlYongCount +
                        ConsumableItemProxy.instance.jungDragonCount;

        GameObject itemObj = ItemType.instance.gameObject;

        if (count > 0)
        {
            SoundManager.instance.PlayOneShotOutGame(SoundManager.instance.etc[4]);
            foreach (Transform mui in itemObj.transform)
            {
                mui.gameObject.SetActive(true);
            }
        }

        UIManager.instance.itemSelectText.ORItemChange(false);
        UIManager.instance.itemSelectText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Acts only outside the intro, where no GameIntroManager exists, and once GameProxy exists.
    /// Pausing after the tutorial allows local notifications. Before the tutorial is finished, or
    /// when the app has lost focus, they are turned off. A resume with focus after the tutorial
    /// leaves the setting as it was.
    /// </summary>
    private void OnApplicationPause(bool isPause)
    {
        if (GameIntroManager.instance == null && GameProxy.instance != null)
        {
            if (GameProxy.instance.finishedTutorial && isPause)
            {
                AquariumProxy.instance.isAllowLocalNotification = true;
                AquariumProxy.instance.Save();
            }
            else if (GameProxy.instance.finishedTutorial == false || !Application.isFocused)
            {
                AquariumProxy.instance.isAllowLocalNotification = false;
                AquariumProxy.instance.Save();
            }
        }
    }

    /// <summary>
    /// Every set, even to the same value, restarts the decay timer.
    /// </summary>
    public int Combo
    {
        get
        {
            return _combo;
        }
        set
        {
            _combo = value;
            currentComboTime = 0f;
        }
    }

    /// <summary>
    /// While the combo is above 0, the timer grows each frame. Past 8 seconds the combo is halved
    /// through the setter, which restarts the timer: 7 becomes 3, then 1, then 0, at eight-second
    /// steps. At 0 the timer stops.
    /// </summary>
    private void Update()
    {
        if (_combo <= 0)
        {
            return;
        }

        currentComboTime += Time.deltaTime;
        if (currentComboTime > maxComboTime)
        {
            Combo = _combo / 2;
        }
    }

    /// <summary>
    /// The combo counts in whole tens because of integer division. A combo of 9 gives 1.0, 25 gives
    /// 1.2, and from 100 up the weight stays at the 2.0 cap.
    /// </summary>
    public float GetComboBonusWeight()
    {
        return Mathf.Min(1f + (_combo / 10) * 0.1f, 2f);
    }

    /// <summary>
    /// Returns the same object as instance.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// The language as a number of E.Language; reading and setting it go through Global.language,
    /// so the texts follow a change.
    /// </summary>
    public int languageId
    {
        get
        {
            return (int)Global.language;
        }
        set
        {
            Global.language = (E.Language)value;
        }
    }

    /// <summary>
    /// The saved stage the player is on; unlike StageManager.StageId it ignores the test mode.
    /// </summary>
    public int stageId
    {
        get
        {
            return DataManager.instance.userData.stage;
        }
    }

    // Affection of the characters, read when a round starts.
    public int likability;

    /// <summary>
    /// A missing key reads as 0. Start calls this after the save data has loaded.
    /// </summary>
    private void LoadLikabilityData()
    {
        likability = LCUser.GetInt("Likability", 0);
    }

    [System.Serializable]
    public class Status
    {
        // Null while the player is not at home.
        public E.HomeState? homeState;

        public E.HomeState? GetHomeState()
        {
            return homeState;
        }
    }

    public Status status = new Status();

    public bool brickSpawnEnabled = true;

    public void ActionBrickSpawnEnable()
    {
        brickSpawnEnabled = true;
    }

    /// <summary>
    /// Play time of the session, counted from the last Init.
    /// </summary>
    public class PlayTimeManager
    {
        /// <summary>
        /// Zero until Init runs, so PlayTime before Init is the time since the app started.
        /// </summary>
        public float startTime;

        public float PlayTime
        {
            get { return Time.realtimeSinceStartup - startTime; }
        }

        public void Init()
        {
            startTime = Time.realtimeSinceStartup;
        }
    }

    public PlayTimeManager playTimeManager = new PlayTimeManager();

    /// <summary>
    /// State of the home and store menus; their Init/Refresh calls mark them to be rebuilt from the
    /// current data.
    /// </summary>
    public class MenuManager
    {
        /// <summary>
        /// The flags only record that a rebuild was asked for, and refreshCount goes up by one on
        /// each Refresh.
        /// </summary>
        public class Home
        {
            public bool isGridReady;
            public int refreshCount;

            public void InitVisualGrid()
            {
                isGridReady = true;
            }

            public void Refresh()
            {
                refreshCount++;
            }
        }

        public class Store
        {
            public bool isProductReady;
            public bool isBrickShopReady;

            public void RefreshProduct()
            {
                isProductReady = true;
            }

            public void initBrickShop()
            {
                isBrickShopReady = true;
            }
        }

        public Home HomeMenu = new Home();
        public Store StoreAD = new Store();
    }

    public MenuManager menuManager = new MenuManager();

    public PopupManager popupManager;

    /// <summary>
    /// Closes every open popup, then calls onClosed.
    /// </summary>
    public void ActionPopupClose(System.Action onClosed)
    {
        // Null entries are skipped. Each popup is deactivated, not destroyed, and onClosed runs
        // once afterwards, even when the list is empty.
        foreach (GameObject popup in popupManager.popupList)
        {
            if (popup != null)
            {
                popup.SetActive(false);
            }
        }
        if (onClosed != null)
        {
            onClosed();
        }
    }

    public GuildManager GuildManager { get; } = new GuildManager();

    /// <summary>
    /// The on and off cell sprites of the upgrade gauges.
    /// </summary>
    [System.Serializable]
    public class GuageResourceInfo
    {
        public Sprite on;
        public Sprite off;
    }

    public Camera uiCamera;
    public GuageResourceInfo guageResourceInfo = new GuageResourceInfo();

    /// <summary>
    /// Returns a new option on each call with only type set; every other field keeps its default.
    /// </summary>
    public static DetectionSpawnOption GetDetectionSpawnOption(DetectionType type)
    {
        return new DetectionSpawnOption { type = type };
    }

    /// <summary>
    /// Set while a menu change is settling; presses are refused until it is cleared.
    /// </summary>
    public static bool delayCheck;

    public bool currentSoundState;

    public bool prologue;

    public bool isAlreadyOpenedShop;

    public bool annouceReady;

    public bool Ani_Prologue;

    /// <summary>
    /// The press feedback of a menu button.
    /// </summary>
    public void OnClick()
    {
        SoundManager.instance.Play((int)SoundManager.SoundList.button_sound);
    }

    public static class PopUpMessage
    {
        /// <summary>
        /// onlyConfirm is not read; only the title and the message reach Popup.UseThisPopup.
        /// </summary>
        public static void OnPopUpMessage(string title, string message, bool onlyConfirm)
        {
            Popup.UseThisPopup(title, message);
        }
    }

    /// <summary>
    /// The screen parts shown over the menus: the dimmer and the web view of the terms (EULA).
    /// </summary>
    public static class UiManager
    {
        private const string EULA_URL = "https://studio.example/eula.html";

        private static GameObject _dimmedBG;
        private static GameObject _webView;

        /// <summary>
        /// Created on first read as an inactive object. It is created again if it has been
        /// destroyed, because a destroyed Unity object compares equal to null.
        /// </summary>
        public static GameObject DimmedBG
        {
            get
            {
                if (_dimmedBG == null)
                {
                    _dimmedBG = new GameObject("DimmedBG");
                    _dimmedBG.SetActive(false);
                }
                return _dimmedBG;
            }
        }

        /// <summary>
        /// Built in the same lazy way, with a WebViewObject set to the terms page, and it starts
        /// inactive.
        /// </summary>
        public static GameObject WebView
        {
            get
            {
                if (_webView == null)
                {
                    _webView = new GameObject("WebView");
                    _webView.SetActive(false);
                    _webView.AddComponent<WebViewObject>().url = EULA_URL;
                }
                return _webView;
            }
        }
    }

    /// <summary>
    /// The fish caught in the last dive, in catch order; the Result scene reads them.
    /// </summary>
    public static List<Fish.Info> catchFishList = new List<Fish.Info>();

    /// <summary>
    /// A fish on the harpoon: into the dive's catch, its price to the dive's total, a new species
    /// into the collection, and the catch count on the HUD.
    /// </summary>
    public void CatchFish(Fish fish)
    {
        CatchFishManager.Instance.OnAnyFishCatchBefore(fish);
        CatchFish(fish.info, fish.price);
    }

    /// <summary>
    /// A catch by its fish row and price (a fish, or a creature of its own kind).
    /// </summary>
    public void CatchFish(Fish.Info caught, float price)
    {
        // isNew is read from the collection before DBManager.SaveCatchFish records this catch.
        caught.isNew = CollectionManager.instance.GetCollectionData(caught.id) == null;
        catchFishList.Add(caught);
        // The price is rounded for each fish before it is added, and Mathf.RoundToInt rounds
        // halves to even: 12.5 adds 12 and 13.5 adds 14.
        totalPrice += Mathf.RoundToInt(price);
        DBManager.SaveCatchFish(caught.id);
        MissionManager.instance.CollectData(caught.id);
        // The HUD shows the number of entries in the list, so repeats of a species each count.
        UIManager_Ingame.instance.fishCountText.text = catchFishList.Count.ToString();
        MyUtill.Log("catch: " + caught.filename + " (" + price + ")");
    }

    /// <summary>
    /// How the last continue was taken (None before any).
    /// </summary>
    public E.ContinueState LastContinueState { get; private set; } = E.ContinueState.None;

    /// <summary>
    /// The dive goes on after a continue: the offer's timer stops and the tank is full again.
    /// </summary>
    public void Continue(E.ContinueState type)
    {
        // continueState steers the next GameContinue, while LastContinueState only records the
        // kind for readers.
        continueState = type;
        LastContinueState = type;
        GameContinueTime.Instance.StopTimeCount();
        character.AddOxygen(100f);
        MyUtill.Log("continue: " + type);
    }

    public static GameManager getInstance => instance;
    public PlayerController playerControl => PlayerController.instance;

    /// <summary>
    /// The creature pool (octopus pieces) of the dive.
    /// </summary>
    public FishManager fish => FishManager.Instance;
}
