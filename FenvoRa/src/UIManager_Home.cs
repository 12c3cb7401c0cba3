/*
 * Drives the home screen as a scene singleton. Start lays out the screen through SetHomeScreen
 * and, while a scenario plays, switches off the HomePopups that are open until the scenario ends.
 * Button handlers open and close panels through coroutines, and each panel keeps its own handle,
 * so an open or close first stops the previous coroutine for that panel. Most handlers also call
 * SetBlurPanel, which reorders siblings, moves the resource panel between two anchors and sets or
 * fades the blur alpha. HideMenuPanel and ShowMenuPanel fade the HUD out while a panel is open and
 * back in when it closes. Idle-fishing rewards are checked at start and on each resume from pause,
 * and the store button fades to black and loads the Ingame scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static UIManager_Home;

public partial class UIManager_Home : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so instance is null before then, and a later Awake replaces the earlier
    /// value.
    /// </summary>
    static UIManager_Home _instance = null;
    public static UIManager_Home instance
    { get
        {
            return _instance;
        }
    }

    public Image blurPanel;
    Color blurColor;

    public HomeCharacter character;
    public BrotherCharacter bro;
    public RectTransform collectionIconRT;
    public GameObject collectionBacklightObj;
    public GameObject startEnableOutline;

    public GameObject gameStartButton;
    public GameObject storeButton;
    public GameObject mailButton;
    public Text mailNewText;
    [SerializeField] GameObject _aquariumButton;
    public GameObject hudPanel;
    public GameObject resourcePanel;
    public Text calendarButtonText;

    public RectTransform calendarRT;
    public Text calendarText;
    public Text homeUpgradeText;

    public UIMailPanel mailPanel;
    public MailBird mailBird;

    public CanvasGroup hudPanelGroup;
    public CanvasGroup resourcePanelGroup;
    public RectTransform blurPos_ResourceBack;
    public RectTransform blurPos_ResourceFront;
    public Button blurButton;

    [Header("Resource Gain")]
    public ResourceGain[] resourceGains;
    /// <summary>
    /// Next slot of resourceGains that SetResourceGain fills; it wraps to 0 at the end of the
    /// array.
    /// </summary>
    int resourceGainPoolIdx;

    [Header("CanvasScaler")]
    public CanvasScaler canvasScaler;

    [Header("CatTalkBox")]
    public TalkBox catTalkbox;

    public GameObject exclamationIconObj;
    public GameObject ellipsisIconObj;
    public GameObject fishIconObj;

    [Header("IdleFishingPopup")]
    [SerializeField] IdleFishingPopup _idleFishingPopup;

    [Header("OptionPanel")]
    public OptionPanel optionPanel;

    public Image creditButtonImage;
    public CanvasGroup creditGroup;
    public GameObject creditPanel;
    public TalkBox creditTalkbox;
    public Image creditTitleImage;
    public Button creditButtonDummy;
    public Button creditButtonTb;

    [Header("IAP Panel")]
    public IAPPanel iapPanel;

    [Header("Trader Panel")]
    public TraderPanel traderpanel;
    public GameObject traderButton;
    public GameObject traderObject;
    public Transform traderTransform;

    [Header("SystemMessage")]
    public SystemMessage systemMessage;

    [Header("Tutorial")]
    int tutoStep;
    public RectTransform highlightCursorRT;
    public RectTransform startButtonPivot;
    public RectTransform storeButtonPivot;
    public RectTransform mailButtonPivot;


    [Header("ReviewPopup")]
    public Popup_Review reviewPopup;

    [Header("Mission")]
    public GameObject missionPanel;
    public RectTransform missionBackground;
    public Image missionFishImage;
    public Text missionText;
    public Text missionRewardTitleText;
    public Text missionRewardText;
    public Text missionRewardBonusText;
    public Image missionRewardIconImage;
    public Image missionBroBody;
    public RectTransform missionBroArmRT;
    public Animator missionBroAnim;
    public UI_Mission uiMission;

    [Header("PopAttendance")]
    public Popup_Attendance attendancePopup;

    [Header("PopOqupie")]
    public Popup_Oqupie oqupiePopup;

    [Header("PopIDFA")]
    public Popup_IDFA IDFAPopup;

    [Header("Promotion")]
    public PromotionPopup promotionPopup;

    [Header("Intro")]
    public GameObject introPanel;
    public CanvasGroup logoGroup;
    public CanvasGroup titleGroup;
    public Image introTitleImage;

    public RectTransform cloudPanelRT;
    public RectTransform cloudGroupRT0;
    public RectTransform cloudGroupRT1;
    public RectTransform cloudGroupRT2;
    public RectTransform cloudGroupRT3;
    public RectTransform cloudGroupRT4;
    public RectTransform cloudGroupRT5;
    public RectTransform cloudGroupRT6;

    [SerializeField] HomeAdUi _adUi= null;

    [SerializeField] 
    Popup_AccountLink _accountLinkPopup = null;

    [SerializeField]
    HomeDreamStageIndicator _dreamStageIndicator;

    [SerializeField] HomeLeviathan _leviathan;



    /// <summary>
    /// One handle per panel. Each show or hide stops the coroutine in its slot before starting a
    /// new one, so an older show cannot act after a newer hide.
    /// </summary>
    Coroutine gameStart;
    Coroutine showOption;
    Coroutine showCredit;
    Coroutine showCalendar;
    Coroutine showMail;
    Coroutine showIAPPanel;
    Coroutine showMissionPanel;
    /// <summary>
    /// Handle of the blur fade-out that SetBlurPanel(false) starts.
    /// </summary>
    Coroutine setBlurPanel;

    /// <summary>
    /// Set back to false at the end of CoCheckRestReward, whatever the catch count.
    /// </summary>
    public bool isNeedCheckRestReward;

    public IslandDirector islandDirector;
    public void OnClickDebugPuchaseTest()
    {
    }

    void Awake()
    {
        _instance = this;
    }



    /// <summary>
    /// Forwards to the idle-fishing popup. _idleFishingPopup must be assigned, which
    /// SetIdleFishingPopup does during Start.
    /// </summary>
    internal bool IdleFishingResultAccepted()
    {
        return _idleFishingPopup.IdleFishingResultAccepted();
    }

    /// <summary>
    /// Unity runs this Start as a coroutine. The screen is laid out first. When
    /// CheckScenarioPlay(55) is true, every HomePopup found is switched off and the active ones are
    /// remembered. Once the scenario stops running, only those are switched back on, so popups
    /// opened by SetHomeScreen do not sit over the scenario.
    /// </summary>
    IEnumerator Start()
    {

        PlayerController.instance.ShowDialogue(null);
        SetHomeScreen();


        //북악함대 메인
        if (VisualLimit3Manager.instance.CheckScenarioPlay(55))
        {
            HomePopup[] popups = FindObjectsOfType<HomePopup>();
            List<HomePopup> showPopupList = new List<HomePopup>();
            for (int i = 0; i < popups.Length; i++)
            {
                // Unity's bool check on an object skips entries that have been destroyed.
                if (popups[i])
                {
                    if (popups[i].gameObject.activeSelf)
                        showPopupList.Add(popups[i]);

                    popups[i].gameObject.SetActive(false);
                }
            }

            // Polled each frame until IsRunScenario becomes false.
            yield return new WaitUntil(() => VisualLimit3Manager.instance.IsRunScenario == false);

            for (int i = 0; i < showPopupList.Count; i++)
            {
                showPopupList[i].gameObject.SetActive(true);
            }
        }

        PlayerController.instance.ShowDialogue(null);
    }

    /// <summary>
    /// With no popup set, one is created from islandDirector's prefab under this transform, and
    /// that branch leaves its active state as the prefab has it. Otherwise CancelAllSerialScheduler
    /// runs. When local setting idlefishing_1 equals "true", the attend time is stored and
    /// Idle_end_48h_noti_3 is cancelled. The popup is then shown for any nonzero IdleFishing_timer,
    /// negative values included.
    /// </summary>
    void SetIdleFishingPopup()
    {
        if (_idleFishingPopup == null)
        {
            _idleFishingPopup = Instantiate(islandDirector.idleFishingPrefab, transform).GetComponent<IdleFishingPopup>();
        }
        else
        {
            BrariRiaSDK.CancelAllSerialScheduler();

            if (BrariRiaSDK.GetLocalSettingValue("idlefishing_1") == "true")
            {
                LCUser.SetInt(PrefKey.IdleFishing_attend_time, TimeManager.Time);

                BrariRiaSDK.CancelScheduler("Idle_end_48h_noti_3");
            }


            int idleFishingTimer = LCUser.GetInt(PrefKey.IdleFishing_timer, 0);
            if (idleFishingTimer == 0)
            {
                _idleFishingPopup.gameObject.SetActive(false);
            }
            else
            {
                _idleFishingPopup.gameObject.SetActive(true);
            }
        }

    }

    /// <summary>
    /// True while attendanceRewardDay is below the last index of attendReward, or when
    /// HasAttendanceReward is true. With 7 rewards, day 5 gives 5 &lt; 6, which is true; day 6 then
    /// rests on HasAttendanceReward alone.
    /// </summary>
    static bool ShouldShowAttendancePopup()
    { return Global.attendanceRewardDay < ConfigManager.instance.attendReward.Length - 1 || Global.HasAttendanceReward(); }

    /// <summary>
    /// PlayerPrefs.GetInt reads a missing key as 0, so the stored not-show time only delays the
    /// popup once it has been saved.
    /// </summary>
    static bool ShouldShowAccountLinkPopup()
    {
        return TimeManager.Time > PlayerPrefs.GetInt("PopupAccountLinkNotShowTime") && BrariRiaSDK.IsGuest() && BrariRiaSDK.IsLogin();
    }

    /// <summary>
    /// Going to the background sets matchWidthOrHeight to 1, which matches by height. Coming back
    /// runs the rest-reward check again.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (isPause == true)
        {
            canvasScaler.matchWidthOrHeight = 1;
            Debug.LogFormat("1match : {0}", canvasScaler.matchWidthOrHeight);

        }
        else
        {
            CheckRestReward();

        }
    }


    public void CheckRestReward()
    {
        StartCoroutine(CoCheckRestReward());
    }

    /// <summary>
    /// Only false has an effect: it hides startEnableOutline. True leaves the outline as it is.
    /// </summary>
    public void GameStartEnable(bool isTrue)
    {
        if (isTrue == false)
            startEnableOutline.SetActive(isTrue);
    }

    /// <summary>
    /// Shows the event popup with the blur in back mode, so the HUD sits behind a nearly clear
    /// blur, and hides the menu. The dream stage logo for the banner key goes into the Oqupie
    /// image, and ShowPopup replays from its start. If the banner's startDate is still ahead of
    /// TimeManager.Time, BtnDream is called straight away.
    /// </summary>
    public void ShowPopupOqupie()
    {
        Popup_Event2.instance.Show2();
        SetBlurPanel(true, true);

        HideMenuPanel();

        Sprite logoSprite = LoadSpriteFromS3.instance
            .Call(new SpritePresenter(UrlS3.DreamStageLogo(BannerOqupie.instance.data.key), new DreamStageLogo(BannerOqupie.instance.data.key).GetOriginSprite()))
            .RefSprite();
        VisualLimit3Manager.instance.popupOquipe_Image.GetComponent<Image>().sprite = logoSprite;

        SoundManager.instance.PlayEffect(E.AudioKey.ui_popup);
        VisualLimit3Manager.instance.popupOquipe_Animator.enabled = true;
        VisualLimit3Manager.instance.popupOquipe_Animator.Play("ShowPopup", 0, 0.0f);

        if (BannerOqupie.instance.data.startDate > TimeManager.Time)
            popupEvent3.instance.BtnDream();
    }


    /// <summary>
    /// StopCoroutine with a string stops only coroutines started with that same string, so both
    /// calls use the one name before the cursor is placed and shown.
    /// </summary>
    public void ShowHighlightCursor(Vector3 pos)
    {
        StopCoroutine("ShowHighlightCursor");
        StartCoroutine("ShowHighlightCursor");
        highlightCursorRT.position = pos;
        highlightCursorRT.localScale = Vector3.one;
        highlightCursorRT.gameObject.SetActive(true);
    }

    public void HideHighlightCursor()
    {
        highlightCursorRT.gameObject.SetActive(false);
    }

    /// <summary>
    /// time goes to talkTime unchanged, the default -1 included. With icon None, CheckCatVoice
    /// picks Speak; failing that, CheckCatTalkbox picks Exclamation; failing both, it stays None.
    /// </summary>
    public void CatTalkbox(E.CatExpression icon, float time = -1f)
    {
        catTalkbox.talkTime = time;

        //아이콘을 지정하지 않을 경우 기본값 설정
        if (icon == E.CatExpression.None)
        {
            if (DayOfWeekManager.instance.CheckCatVoice())
                icon = E.CatExpression.Speak;
            else if (Global.CheckCatTalkbox())
                icon = E.CatExpression.Exclamation;
        }

        catTalkbox.SetTalk(icon);


    }

    /// <summary>
    /// Visit brings in a hidden trader with its default look and the Enter move, or plays Happy if
    /// the trader is already in the hierarchy. DoDance opens the cat talkbox with time 5 and starts
    /// Dance. Other states do nothing.
    /// </summary>
    public void ShowTrader(E.TraderState state)
    {
        switch (state)
        {
            //등장시키고, 한 번만 발화
            case E.TraderState.Visit:
                if (!traderObject.activeInHierarchy)
                {
                    traderObject.SetActive(true);
                    traderObject.GetComponent<TraderCharacter>().LoadDefaultCharacter();
                    Global.SetTraderMove(traderTransform, TraderMove.Enter, null);
                }
                else
                    Global.SetTraderMove(traderTransform, TraderMove.Happy, null);
                break;

            //시간을 지정해서, 계속 반복해 발화
            case E.TraderState.DoDance:
                UIManager_Home.instance.CatTalkbox(E.CatExpression.LookJustHere, 5);
                Global.SetTraderMove(traderTransform, TraderMove.Dance, null);
                break;
        }
    }

    /// <summary>
    /// Confirm quits the application; cancel passes an empty action.
    /// </summary>
    void ShowQuitPopup()
    {
        Popup.instance.ShowPopup
        (Popup.Type.Exit, () => {
            Application.Quit();
        }, () => {

        });
    }

    /// <summary>
    /// Counts collection groups in the Wait state, and one is enough to light the backlight. For
    /// example, two of five groups in Wait give 2, which turns it on.
    /// </summary>
    void CheckCollectionReward()
    {
        //도감 보상
        int rewardCnt = 0;
        for (int i = 0; i < ConfigManager.instance.collectionGroup.Length; i++)
        {
            if (CollectionManager.instance.CheckComplete(ConfigManager.instance.collectionGroup[i].key) == E.CollectionState.Wait)
                ++rewardCnt;
        }
        collectionBacklightObj.SetActive(rewardCnt > 0);
    }
    public void OnClick_HomeCharacter()
    {
        character.Press();
    }

    public void OnClick_BroCharacter()
    {
        bro.Press();
    }

    public void OnClick_Ingame()
    {
        if (LCUser.GetInt(PrefKey.IdleFishing_timer) > 0)
        {
            if (islandDirector.idleFishingMessageMaster.content
                .Replace("@hour", ((LCUser.GetInt(PrefKey.IdleFishing_timer)) / 3600 ).ToString())
                .Replace("@min", ((LCUser.GetInt(PrefKey.IdleFishing_timer)) / 60 % 60).ToString() + "<size=16>분</size>")
                .Replace("@sec", ((LCUser.GetInt(PrefKey.IdleFishing_timer)) % 60).ToString() + "<size=16>초</size>")
                   .Contains("\n"))
            {
                Popup.instance.ShowOnlyConfirmPopup(
                     islandDirector.idleFishingMessageMaster.title,
                    islandDirector.idleFishingMessageMaster.content
                    .Replace("@hour", ((LCUser.GetInt(PrefKey.IdleFishing_timer)) / 3600 ).ToString())
                .Replace("@min", ((LCUser.GetInt(PrefKey.IdleFishing_timer)) / 60 % 60).ToString() + "<size=16>분</size>")
                .Replace("@sec", ((LCUser.GetInt(PrefKey.IdleFishing_timer)) % 60).ToString() + "<size=16>초</size>"),
                    () => { }, () => { });
            }
            else
            {
                Popup.instance.ShowOnlyConfirmPopup(
                     islandDirector.idleFishingMessageMaster.title,
                    islandDirector.idleFishingMessageMaster.content
                    .Replace("@hour", ((LCUser.GetInt(PrefKey.IdleFishing_timer)) / 3600).ToString())
                .Replace("@min", ((LCUser.GetInt(PrefKey.IdleFishing_timer)) / 60 % 60).ToString() + "<size=16>분 </size>")
                .Replace("@sec", ((LCUser.GetInt(PrefKey.IdleFishing_timer)) % 60).ToString() + "<size=16>초</size>"),
                    () => { }, () => { });
            }
        }
        else
        {
            if (IslandDirector.instance.idleFishingMessageMaster.content
                .Contains("\n"))
            {
                Popup.instance.ShowOnlyConfirmPopup(
                     islandDirector.idleFishingMessageMaster.title,
                    islandDirector.idleFishingMessageMaster.content
                    .Replace("@hour", "00 시간")
                    .Replace("@min", "00 분")
                    .Replace("@sec", "00 초"),
                    () => { }, () => { });
            }
            else
            {
                Popup.instance.ShowOnlyConfirmPopup(
                     islandDirector.idleFishingMessageMaster.title,
                    islandDirector.idleFishingMessageMaster.content
                    .Replace("@hour", "00 시간 ")
                    .Replace("@min", "00 분 ")
                    .Replace("@sec", "00 초  "),
                    () => { }, () => { });
            }
        }
    }

    /// <summary>
    /// Checks purchases and SKU details, then leaves for the Ingame scene through CoGameStart.
    /// </summary>
    public void OnClick_Store()
    {
        CheckTotalAmount.instance.CheckPurchaseAndSkuDetailsCompleted();

        StartCoroutine(CoGameStart());
    }


    /// <summary>
    /// Only enables the store content, with no blur and no coroutine handle.
    /// </summary>
    public void OnClick_ShowIAPPanel()
    {
        PopupStore.instance.EnableContent(true);
    }

    /// <summary>
    /// Stops a running IAP coroutine first, so an earlier one cannot act after this hide.
    /// </summary>
    public void OnClick_HideIAPPanel()
    {
        if (showIAPPanel != null)
            StopCoroutine(showIAPPanel);

        showIAPPanel = StartCoroutine(CoHideIAPPanel());
        SetBlurPanel(false);
    }

    public void OnClick_ShowOption()
    {
        if (showOption != null)
            StopCoroutine(showOption);

        showOption = StartCoroutine(CoShowOption());
        SetBlurPanel();
    }
    public void OnClick_HideOption()
    {
        if (showOption != null)
            StopCoroutine(showOption);

        showOption = StartCoroutine(CoHideOption());
        SetBlurPanel(false);
    }
    /// <summary>
    /// Also opens the sub calendar root, which CoHideCalendar switches off again.
    /// </summary>
    public void OnClick_ShowCalendar()
    {
        if (showCalendar != null)
            StopCoroutine(showCalendar);

        showCalendar = StartCoroutine(CoShowCalendar());
        SetBlurPanel();

        UIManager_Sub.instance.calendarRoot.SetActive(true);
        HideMenuPanel();
    }
    public void OnClick_HideCalendar()
    {
        if (showCalendar != null)
            StopCoroutine(showCalendar);

        showCalendar = StartCoroutine(CoHideCalendar());
        SetBlurPanel(false);
    }

    /// <summary>
    /// Closes every panel at once. The credit and calendar hides return at once when their panel is
    /// closed. CoHideMail always runs ShowMenuPanel, so the HUD fades back in whatever was open.
    /// The trader hide gets true here, while its close button passes false.
    /// </summary>
    public void OnClick_BlurPanel()
    {
        if (showOption != null)
            StopCoroutine(showOption);

        showOption = StartCoroutine(CoHideOption());

        if (showCalendar != null)
            StopCoroutine(showCalendar);

        showCalendar = StartCoroutine(CoHideCalendar());

        if (showCredit != null)
            StopCoroutine(showCredit);

        showCredit = StartCoroutine(CoHideCredit());

        if (showMail != null)
            StopCoroutine(showMail);

        showMail = StartCoroutine(CoHideMail());

        if (showIAPPanel != null)
            StopCoroutine(showIAPPanel);

        showIAPPanel = StartCoroutine(CoHideIAPPanel());

        if (showMissionPanel != null)
            StopCoroutine(showMissionPanel);

        showMissionPanel = StartCoroutine(CoHideMissionPanel());

        if (traderpanel.showTraderPanel != null)
            StopCoroutine(traderpanel.showTraderPanel);

        traderpanel.showTraderPanel = StartCoroutine(traderpanel.CoHideTraderPanel(true));

        // Hides the IDFA popup only while it is active. A show that is still running is stopped
        // first, so it cannot reopen the popup.
        if (IDFAPopup != null)
        {
            if (IDFAPopup.gameObject.activeSelf)
            {
                if (IDFAPopup.isCoShowing)
                    StopCoroutine(IDFAPopup.showPopup);
                IDFAPopup.showPopup = StartCoroutine(IDFAPopup.Co_Hide());
                SetBlurPanel(false);
            }
        }
        UIManager_Sub.instance.Reset();

        SoundManager.instance.PlayEffect(E.AudioKey.ui_click);

        catTalkbox.Show(false);
    }

    public void OnClick_ShowMailBox()
    {
        if (showMail != null)
            StopCoroutine(showMail);

        showMail = StartCoroutine(CoShowMail());
        SetBlurPanel();
        HideMenuPanel();

        catTalkbox.Show(false);
    }

    public void OnClick_HideMailBox()
    {
        if (showMail != null)
            StopCoroutine(showMail);

        showMail = StartCoroutine(CoHideMail());
        SetBlurPanel(false);
    }

    public void OnClick_Collection()
    {
        UIManager_Sub.instance.CollectionPage(0);
    }

    public void OnClick_Costume()
    {
        UIManager_Sub.instance.calcuvatorRoot.SetActive(true);
    }

    public void OnClick_ShowTraderPanel()
    {
        if (traderpanel.showTraderPanel != null)
            StopCoroutine(traderpanel.showTraderPanel);

        traderpanel.showTraderPanel = StartCoroutine(traderpanel.CoShowTraderPanel());
        SetBlurPanel();
    }

    public void OnClick_HideTraderPanel()
    {
        if (traderpanel.showTraderPanel != null)
            StopCoroutine(traderpanel.showTraderPanel);

        traderpanel.showTraderPanel = StartCoroutine(traderpanel.CoHideTraderPanel(false));

        SetBlurPanel(false);
    }

    public void OnClick_Credit()
    {
        FirebaseManager.SendEvent("OpenCreditPopup", "", "");

        if (showCredit != null)
            StopCoroutine(showCredit);

        showCredit = StartCoroutine(CoShowCredit());

        SetBlurPanel();
    }

    public void OnClick_HideCredit()
    {
        if (showCredit != null)
            StopCoroutine(showCredit);

        showCredit = StartCoroutine(CoHideCredit());

        SetBlurPanel(false);
    }

    public void OnClick_ShowMissionPanel()
    {
        if (showMissionPanel != null)
            StopCoroutine(showMissionPanel);

        showMissionPanel = StartCoroutine(CoShowMissionPanel());

        SetBlurPanel();
    }

    public void OnClick_HideMissionPanel()
    {
        if (showMissionPanel != null)
            StopCoroutine(showMissionPanel);

        showMissionPanel = StartCoroutine(CoHideMissionPanel());

        SetBlurPanel(false);
    }

    /// <summary>
    /// The clip is loaded from Resources on every press.
    /// </summary>
    public void OnPress_MissionBro()
    {
        missionBroAnim.SetTrigger("Press");

        SoundManager.instance.PlayEffect(Resources.Load<AudioClip>("Sound/se/Brother 3_1"));
    }

    public void OnRelease_MissionBro()
    {
        missionBroAnim.SetTrigger("Release");
    }



    /// <summary>
    /// Round-robin over a fixed pool: the oldest entry is reused once all are taken. With 5 entries
    /// and index 4, slot 4 is set and the index wraps to 0. resourceGains needs at least one entry.
    /// </summary>
    public void SetResourceGain(int value, Vector3 pos, E.ResourceType type)
    {
        resourceGains[resourceGainPoolIdx].Set(value, pos, type);
        ++resourceGainPoolIdx;

        if (resourceGainPoolIdx >= resourceGains.Length)
            resourceGainPoolIdx = 0;
    }

    public void OnClick_MissionAd()
    {
        StartCoroutine(CoMissionAd());
    }

    /// <summary>
    /// isSuccess is only logged; the comeBack item's character gets 30 exp either way. The flag
    /// that CoMissionAd set is cleared here.
    /// </summary>
    public void MissionAdCallback(bool isSuccess)
    {
        MyUtill.LogBlue($"Mission Ad Callback {isSuccess}");
        CharacterController.instance.GetCharacter(Global.comeBack.item.key).exp += 30;
        TimeManager.instance.OnBroken();

        TutorialManager.instance.cannotUseTimeMeasureEvent = false;
    }


    /// <summary>
    /// Waits 0.3 s, turns off closeAuto and starts the all-black fade. Ingame loads only once
    /// isColorCompleted is true, so the scene change happens behind a black screen.
    /// </summary>
    IEnumerator CoGameStart()
    {
        yield return new WaitForSeconds(0.3f);

        UIManager_Sub.instance.closeAuto = false;

        StartCoroutine(Global.screenFader.SetFade(Global.screenFader.allBlackFade));
        yield return new WaitUntil(() => Global.screenFader.isColorCompleted == true);
        SceneManager.LoadScene("Ingame");
    }




    /// <summary>
    /// isShowing is set before Show, and hiding clears only the flag.
    /// </summary>
    IEnumerator CoShowOption()
    {
        optionPanel.isShowing = true;
        optionPanel.Show();
        HideMenuPanel(); yield break;
    }

    IEnumerator CoHideOption()
    {
        optionPanel.isShowing = false;

        yield break;
    }

    /// <summary>
    /// The talkbox starts after the 0.3 s fade-in, once the panel is fully visible.
    /// </summary>
    IEnumerator CoShowCredit()
    {
        creditPanel.SetActive(true);
        creditGroup.alpha = 0f;
        creditGroup.DOFade(1f, 0.3f);
        HideMenuPanel();
        yield return new WaitForSeconds(0.3f);
        creditTalkbox.Show();
    }

    /// <summary>
    /// Returns at once when the panel is closed, so a blur click does not fade a hidden panel or
    /// bring the menu back for it.
    /// </summary>
    IEnumerator CoHideCredit()
    {
        if (!creditPanel.activeSelf)
            yield break;
        creditGroup.DOFade(0f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        creditPanel.SetActive(false);
        ShowMenuPanel();
    }

    /// <summary>
    /// Grows from zero to full scale over 0.3 s. OnClick_ShowCalendar hides the menu, not this
    /// coroutine.
    /// </summary>
    IEnumerator CoShowCalendar()
    {
        calendarRT.gameObject.SetActive(true);
        calendarText.text = string.Format("DAY {0}", Global.day);
        calendarRT.localScale = Vector3.zero;
        calendarRT.DOScale(1f, 0.3f);
        yield break;
    }

    /// <summary>
    /// The 0.2 s wait matches the shrink, so the calendar and the sub calendar root switch off only
    /// after it ends.
    /// </summary>
    IEnumerator CoHideCalendar()
    {
        if (!calendarRT.gameObject.activeSelf)
            yield break;
        calendarRT.DOScale(0f, 0.2f);
        yield return new WaitForSeconds(0.2f);
        calendarRT.gameObject.SetActive(false);
        UIManager_Sub.instance.calendarRoot.SetActive(false);
        ShowMenuPanel();
    }

    /// <summary>
    /// Init runs before the unread count is read, and the badge stays hidden at zero.
    /// </summary>
    IEnumerator CoShowMail()
    {
        mailPanel.gameObject.SetActive(true);
        mailPanel.Init();
        mailNewText.text = UnreadMailCount().ToString();
        mailNewText.gameObject.SetActive(UnreadMailCount() > 0);
        yield break;
    }

    IEnumerator CoHideMail()
    {
        mailPanel.gameObject.SetActive(false);
        ShowMenuPanel();
        yield break;
    }

    IEnumerator CoShowIAPPanel()
    {
        yield break;
    }

    /// <summary>
    /// Only disables the store content.
    /// </summary>
    IEnumerator CoHideIAPPanel()
    {
        PopupStore.instance.EnableContent(false);
        yield break;
    }

    /// <summary>
    /// SetMissionPanel runs on every opening, so an offered mission is accepted, or a complete one
    /// paid, as the panel opens.
    /// </summary>
    IEnumerator CoShowMissionPanel()
    {
        UIMissionPanel.instance.gameObject.SetActive(true);
        SetMissionPanel();
        HideMenuPanel(); yield break;
    }

    IEnumerator CoHideMissionPanel()
    {
        UIMissionPanel.instance.gameObject.SetActive(false);

        yield break;
    }


    /// <summary>
    /// With isBlur false, the blur goes to the back and the dream indicator, character, bro,
    /// collection icon, resource panel, HUD and ad UI come to the front in that order, leaving the
    /// ad UI on top; the alpha then fades out. With isBlur and isBack, each listed item goes first,
    /// so the back order ends as HUD, collection, bro, character, blur, and the near-clear blur at
    /// 0.01 sits just over them. With isBlur alone, the blur goes on top with only the dream
    /// indicator above it, at alpha 0.7.
    /// </summary>
    public void SetBlurPanel(bool isBlur = true, bool isBack = false, bool isBlock = false)
    {
        if(isBlur)
        {
            if(isBack)
            {
                _dreamStageIndicator.transform.SetAsLastSibling();
                blurPanel.transform.SetAsFirstSibling();
                character.transform.SetAsFirstSibling();
                bro.transform.SetAsFirstSibling();
                collectionIconRT.transform.SetAsFirstSibling();
                hudPanel.transform.SetAsFirstSibling();
            }
            else
            {
                blurPanel.transform.SetAsLastSibling();
                _dreamStageIndicator.transform.SetAsLastSibling();
                character.transform.SetAsFirstSibling();
                collectionIconRT.transform.SetAsFirstSibling();
                hudPanel.transform.SetAsFirstSibling();
            }
        }
        else
        {
            _dreamStageIndicator.transform.SetAsLastSibling();
            blurPanel.transform.SetAsFirstSibling();
            character.transform.SetAsLastSibling();
            bro.transform.SetAsLastSibling();
            collectionIconRT.transform.SetAsLastSibling();
            resourcePanel.transform.SetAsLastSibling();
            hudPanel.transform.SetAsLastSibling();
            _adUi.transform.SetAsLastSibling();
        }

        // The blur button takes clicks only when isBlock is true; the default leaves it inert.
        blurButton.interactable = isBlock;
        if (isBack)
        {
            // In back mode, the resource panel sits under the back anchor at its local origin with
            // unit scale.
            resourcePanel.transform.SetParent(blurPos_ResourceBack.transform);
            resourcePanel.transform.localScale = Vector3.one;
            resourcePanel.transform.localPosition = Vector3.zero;
        }
        else
        {
            // Leaving back mode stops the back anchor's tweens and moves that anchor onto the
            // front anchor. The panel is then put under the front anchor and given back its saved
            // world position, so it does not jump on screen.
            if (resourcePanel.transform.parent == blurPos_ResourceBack.transform)
            {
                resourcePanel.transform.parent.DOKill();
                Vector3 pos = resourcePanel.transform.position;
                resourcePanel.transform.parent.position = blurPos_ResourceFront.position;
                resourcePanel.transform.SetParent(blurPos_ResourceFront.transform);
                resourcePanel.transform.localScale = Vector3.one;
                resourcePanel.transform.position = pos;
            }
            else
            {

                // Otherwise only the tweens on the current parent are stopped.
                resourcePanel.transform.parent.DOKill();
            }
        }

        if(isBlur)
        {
            if(isBack)
                blurPanel.color = new Color(blurPanel.color.r, blurPanel.color.g, blurPanel.color.b, 0.01f);
            else
                blurPanel.color = new Color(blurPanel.color.r, blurPanel.color.g, blurPanel.color.b, 0.7f);
        }
        else
        {
            // Showing sets the alpha at once; hiding restarts a single fade coroutine, so two
            // fades never run together.
            if (setBlurPanel != null)
                StopCoroutine(setBlurPanel);
            setBlurPanel = StartCoroutine(CoSetBlurPanel(isBlur));
        }


    }

    /// <summary>
    /// Each frame moves alpha 10% of the way toward 0.01 and ends at fully transparent black once
    /// alpha drops below 0.1. From 0.7 this takes 20 frames: 0.01 + 0.69 × 0.9^n first falls under
    /// 0.1 at n = 20.
    /// </summary>
    IEnumerator CoSetBlurPanel(bool isBlur)
    {
        while (true)
        {
            blurPanel.color = Color.Lerp(blurPanel.color, new Color(blurPanel.color.r, blurPanel.color.g, blurPanel.color.b, 0.01f), 0.1f);

            if (Mathf.Abs(blurPanel.color.a - 0) < 0.1f)
            {
                blurPanel.color = new Color(0, 0, 0, 0);
                break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// The menu buttons step aside while a panel is open; ShowMenuPanel brings them back.
    /// </summary>
    void HideMenuPanel()
    {
        // DOKill stops a fade still heading toward the other alpha. Raycasts switch off at once,
        // so the fading HUD takes no clicks.
        hudPanelGroup.DOKill();
        hudPanelGroup.DOFade(0f, 0.2f);
        hudPanelGroup.blocksRaycasts = false;
    }

    void ShowMenuPanel()
    {
        // Clicks come back at the start of the fade-in, not at its end.
        hudPanelGroup.DOKill();
        hudPanelGroup.DOFade(1f, 0.2f);
        hudPanelGroup.blocksRaycasts = true;
    }

    /// <summary>
    /// The cat's catch while the player was away is offered once there is one.
    /// </summary>
    IEnumerator CoCheckRestReward()
    {
        // Waits one frame before reading the catch count.
        yield return null;

        int count = character.GetIdleFishingCount();
        if (count > 0)
        {
            _idleFishingPopup.SetFishingCount(count, character.GetIdleFishingAvarageReward());
            _idleFishingPopup.Show();
        }
        isNeedCheckRestReward = false;
    }

    /// <summary>
    /// The mission's ad bonus: the ad plays, then MissionAdCallback pays.
    /// </summary>
    IEnumerator CoMissionAd()
    {
        // Set before the ad plays and cleared in MissionAdCallback; the ad starts after 0.3 s.
        TutorialManager.instance.cannotUseTimeMeasureEvent = true;
        yield return new WaitForSeconds(0.3f);
        AdWrapper.Inst.ShowAd(E.AdPlace.Mission, MissionAdCallback);
    }

    /// <summary>
    /// The home screen as it opens: the day on the calendar, the mail count, the panels closed,
    /// the idle-fishing popup and the collection backlight as their state says, and the attendance
    /// popup while a reward is waiting, and the promotion of the notices fetched.
    /// </summary>
    void SetHomeScreen()
    {
        calendarButtonText.text = Global.day.ToString();
        calendarText.text = string.Format("DAY {0}", Global.day);
        mailNewText.text = UnreadMailCount().ToString();
        mailNewText.gameObject.SetActive(UnreadMailCount() > 0);

        mailPanel.gameObject.SetActive(false);
        missionPanel.SetActive(false);
        traderpanel.gameObject.SetActive(false);
        creditPanel.SetActive(false);
        calendarRT.gameObject.SetActive(false);
        optionPanel.gameObject.SetActive(false);
        highlightCursorRT.gameObject.SetActive(false);
        introPanel.SetActive(false);
        UIManager_Sub.instance.calendarRoot.SetActive(false);
        UIManager_Sub.instance.calcuvatorRoot.SetActive(false);
        UIMissionPanel.instance.gameObject.SetActive(false);
        PopupStore.instance.EnableContent(false);

        // SetIdleFishingPopup comes before CheckRestReward, so _idleFishingPopup is assigned by
        // the time CoCheckRestReward uses it.
        SetIdleFishingPopup();
        CheckCollectionReward();
        CheckRestReward();
        _adUi.Init();
        // Switched off first, so it shows only when ShouldShowAttendancePopup holds.
        attendancePopup.gameObject.SetActive(false);
        if (ShouldShowAttendancePopup())
            attendancePopup.Show();
        NoticeUtil.GetNoticeList();
        promotionPopup.Show();
    }

    /// <summary>
    /// FindAll builds a list of the mail indexes whose IsRead is false and returns its size. An
    /// empty list gives 0, which hides the badge.
    /// </summary>
    int UnreadMailCount()
    {
        return Global.mailIndexList.FindAll(x => !UIMailPanel.IsRead(x)).Count;
    }

    /// <summary>
    /// The brother's mission as the panel opens: an offer is taken, a fulfilled one pays; the
    /// panel shows the fish, the count caught of the count asked and the reward.
    /// </summary>
    void SetMissionPanel()
    {
        // Only the Mission and Complete states change the mission here; any other state is shown
        // as it is.
        MissionManager mission = MissionManager.instance;
        if (mission.GetMissionState() == E.MissionState.Mission)
            mission.MissionAccept();
        else if (mission.GetMissionState() == E.MissionState.Complete)
            mission.MissionComplete();

        missionPanel.SetActive(true);
        missionFishImage.sprite = Resources.Load<Sprite>("Fish/" + mission.targetFishInfo.filename);
        // Shows progress as caught/asked: 3 caught of 10 reads 3/10.
        missionText.text = string.Format("{0}/{1}", mission.currentCount, mission.targetCount);
        missionRewardText.text = mission.rewardAmount.ToCurrency();
        uiMission.Refresh();
    }

    void Update()
    {
        // The phone's back key asks before quitting.
        if (Input.GetKeyDown(KeyCode.Escape))
            ShowQuitPopup();
    }
}
