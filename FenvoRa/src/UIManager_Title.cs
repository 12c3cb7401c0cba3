/*
 * Runs the title screen. Awake queues the GDPR popup until the TSV data is loaded. Start sets up
 * the screen, the music, the version text and the intro tween, then opens the account-link popup
 * and the Facebook-to-Game-Center popup one after the other, waiting for each to close. It then
 * waits for DBManager's sync before starting WaveLoop. WaveLoop polls every fixed update until the
 * data is loaded and a non-dormant user is known, then enables the continue button and shows at
 * most one pending popup. OnClick_Start checks the local save, then enters the game, first asking
 * for a nickname if no save exists.
 */
using DG.Tweening;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager_Title : MonoBehaviour
{
    public Image titleImage;
    public RectTransform titleRT;

    public Image subTitleBackground;
    public Text subTitleText;

    public RectTransform characterRT;

    public RectTransform sunRT;
    public Image sunlightImage;

    public RectTransform backgroundRT;

    public Image blurPanel;
    public Image addtivePanel;

    public Color blurColor;

    public CanvasGroup starGroup;

    public GameObject cloudGroup;

    public Image logoPanel;
    public CanvasGroup logoGroup;

    public GameObject continueButtonObject;
    public Text continueText;

    public GameObject hudPanelObject;



    public Text versionText;
    public GameObject devBuildObj;

    public CanvasGroup dataSyncGroup;
    public Text dataSyncText;

    [Header("CanvasScaler 확인을 위해 ")]
    public CanvasScaler canvasScaler;

    [Header("계정이관 ")]
    public GameObject accountLinkButton;
    public Text accountLinkText;

    public Popup_FacebookToGameCenter popupFacebookToGameCenter;
    public Popup_AccountLink popupAccountLink;

    [SerializeField]
    [Space(10)]
    private GdprCheckPopup _gdprPopup;

    [Space(10)]
    [SerializeField]
    private List<GameObject> _beforeEndingTitleObjects;
    [SerializeField]
    private AfterEndingTitle _afterEndingTitle;

    [Space(10)]
    [SerializeField]
    private DormantPopup _dormantPopup; // 휴면계정 경고 메시지 팝업


    private void Awake()
    {
        // The task is queued together with a condition that the TSV data is loaded. A "gdpr2"
        // value of -1 means no agreement is stored. Agreeing to all writes 1, so later launches
        // skip the popup and only hide its background.
        ConcurrentTask.EnQueue(() =>
        {
            if (PlayerPrefs.GetInt("gdpr2", -1) == -1)
            {
                _gdprPopup.SetOnAgreedAll(() => PlayerPrefs.SetInt("gdpr2", 1));
                _gdprPopup.gameObject.SetActive(true);
            }
            else
            {
                _gdprPopup.Background.SetActive(false);
            }
        },
        () => DataManager.Instance.TsvLoaded == true);
    }

    /// <summary>
    /// Sets the orientation, waits one frame, then sets it again, so the setting is applied on two
    /// frames.
    /// </summary>
    private IEnumerator CoDelayOrientation()
    {
        ScreenOrientationHelper.SetOrientationLandsScapeForChild(this.gameObject, false);
        yield return null;
        ScreenOrientationHelper.SetOrientationLandsScapeForChild(this.gameObject, false);
    }

    private IEnumerator Start()
    {
        // Together with CoDelayOrientation this applies the orientation three times before any
        // other setup runs.
        ScreenOrientationHelper.SetOrientationLandsScapeForChild(this.gameObject, false);

        yield return CoDelayOrientation();

        // Once the ending has been seen the title shows its after-ending version instead.
        _beforeEndingTitleObjects.ForEach(obj => obj.SetActive(Global.sawEnding == false));
        _afterEndingTitle.gameObject.SetActive(Global.sawEnding);

        // Either popup hides the account-link button while it is shown. Closing either one calls
        // ShowContinueButton, which leaves the button non-interactable until WaveLoop enables it.
        accountLinkButton.SetActive(false);
        accountLinkText.text = string.Format("{0}\n{1}",
            DataManager.Instance.GameLocalization.FindText("data/Account_Link_Titlescreen"),
            DataManager.Instance.GameLocalization.FindText("data/Account_Link_Titlescreen_2"));
        popupAccountLink.ShowAction = () => { accountLinkButton.SetActive(false); };
        popupAccountLink.HideAction = () => { ShowContinueButton(); };

        popupFacebookToGameCenter.ShowAction = () =>
        {
            accountLinkButton.SetActive(false);
        };

        popupFacebookToGameCenter.HideAction = () =>
        {
            ShowContinueButton();
        };

        // GameInitialized is raised only while no uid is known yet.
        if(string.IsNullOrEmpty(APIConnecter.uid))
        {
            LocalEvents.GameInitialized();
        }

        LocalEvents.BeginLoading();

        
        ObjectValidator.Check(this);

        SoundManager.StopBGM();
        GameObject titleBGM = Resources.Load("DefaultResources/Sounds/Title_BGM") as GameObject;
        SoundManager.PlayBGM(titleBGM);

        // For example, version "1.2", build 34, target Android and a dev build give "Version:
        // 1.2(34) Android DEV".
        versionText.text = "Version: " + Application.version + "(" + BuildInformation.Number + ")" + MakeBuildInfoMsg(BuildInformation.Targets.ToString(), BuildInformation.IsDev);

        // Because of From(), the character slides from (0,-110) to its placed position over 0.3 s.
        // The continue button is hidden when the tween starts and shown when it completes.
        characterRT.DOLocalMove(new Vector2(0, -110), 0.3f, false)
            .From()
            .SetEase(Ease.OutCubic)
            .OnStart(() => { MyUtill.SetActive(continueButtonObject, false); })
            .OnComplete(() => {
                MyUtill.SetActive(continueButtonObject, true);
            });

        // The button stays non-interactable until WaveLoop finds a usable account.
        continueButtonObject.transform.GetComponent<Button>().interactable = false;

        LoadingUtils.CheckReload();

        yield return new WaitForSeconds(0.2f);

        // The popups run strictly in order. Each wait ends only once that popup's object is
        // inactive, so the second popup opens only after the first closes.
        popupAccountLink.Open();
        yield return new WaitUntil(() => popupAccountLink.gameObject.activeSelf == false);

        popupFacebookToGameCenter.Open();
        yield return new WaitUntil(() => popupFacebookToGameCenter.gameObject.activeSelf == false);

        // The server's copy of the save comes back before the start is offered.
        yield return StartCoroutine(DBManager.SynchronizationCoroutine());
        // WaveLoop starts only after synchronization has finished.
        StartCoroutine(WaveLoop());
    }

    /// <summary>
    /// Shows the continue button and sets its text, and always leaves the button non-interactable.
    /// The TSV check runs last, so the "not loaded" text overrides the no-uid and dormant texts.
    /// When a uid exists and the user is not dormant, the text is left as it was.
    /// </summary>
    private void ShowContinueButton()
    {
        PlayerData playerData = DataManager.Instance.PlayerData;

        MyUtill.SetActive(continueButtonObject, true);
        MyUtill.SetActive(continueText.gameObject, true);

        if(string.IsNullOrEmpty(APIConnecter.uid))
        {
            continueText.text = DataManager.Instance.GameLocalization.FindText("data/Text_NotConnectedServerYet");
        }
        else if (playerData.DormantUser)
        {
            continueText.text = DataManager.Instance.GameLocalization.FindText("data/Text_NotConnectedServerYet2");
        }

        if(DataManager.Instance.TsvLoaded == false)
        {
            continueText.text = DataManager.Instance.GameLocalization.FindText("data/Text_NotConnectedServerYet3") + ".";
        }
        continueButtonObject.transform.GetComponent<Button>().interactable = false;
    }
    /// <summary>
    /// Builds five numbered lines joined with Environment.NewLine; the last line has no trailing
    /// newline.
    /// </summary>
    public string getSystemInfo()
    {
        string info = "";

        info = "1. OS version number : " + SystemInfo.operatingSystem + Environment.NewLine;
        info += "2. OS language : " + Application.systemLanguage + Environment.NewLine;
        info += "3. time zone : " + TimeManager.Instance.GetTimeZone() + "(GMT" + TimeManager.Instance.GetOffsetHours() + ")" + Environment.NewLine;
        info += "4. device model : " + SystemInfo.deviceModel + Environment.NewLine;
        info += "5. device code name : " + SystemInfo.deviceName;
        return info;

    }

    /// <summary>
    /// Polls once per fixed update. While TSV data is missing, the dots alternate between ".." on
    /// even counts and "..." on odd counts, replacing the "." that ShowContinueButton wrote. The
    /// counter also advances on those passes.
    /// </summary>
    private IEnumerator WaveLoop()
    {
        int currentLoopCount = 0;
        bool dormantNoticeShown = false;

        while (true)
        {
            string userID = APIConnecter.uid;

            if (DataManager.Instance.TsvLoaded == false)
            {
                ShowContinueButton();

                if (currentLoopCount % 2 == 0)
                    continueText.text = DataManager.Instance.GameLocalization.FindText("data/Text_NotConnectedServerYet3") + "..";
                else
                    continueText.text = DataManager.Instance.GameLocalization.FindText("data/Text_NotConnectedServerYet3") + "...";

                yield return new WaitForFixedUpdate();
                currentLoopCount += 1;
                continue;
            }
                

            PlayerData playerData = DataManager.Instance.PlayerData;

            // A usable account enables the button and resets user data with a fresh ServerState.
            // It breaks only when the count is not 0: a user already valid on the first pass is
            // handled twice, and the loop exits at count 1.
            if (string.IsNullOrEmpty(userID) == false && playerData.DormantUser == false)
            {
                MyUtill.SetActive(continueButtonObject, true);
                MyUtill.SetActive(continueText.gameObject, false);

                ServerState serverState = new ServerState();
                LocalEvents.ResetUserData(serverState);

                continueButtonObject.transform.GetComponent<Button>().interactable = true;

                if (currentLoopCount != 0)
                    break;
            }
            else if (string.IsNullOrEmpty(userID))
            {
                // With count % 3 equal to 0, 1 and 2, the text gets no dot, "." and ".." in turn.
                if (currentLoopCount % 3 == 0)
                    continueText.text = DataManager.Instance.GameLocalization.FindText("data/Text_NotConnectedServerYet");
                else if (currentLoopCount % 3 == 1)
                    continueText.text = DataManager.Instance.GameLocalization.FindText("data/Text_NotConnectedServerYet") + ".";
                else
                    continueText.text = DataManager.Instance.GameLocalization.FindText("data/Text_NotConnectedServerYet") + "..";
            }
            else
            {
                // The dormant notice shows once; confirming it wakes the account.
                if (dormantNoticeShown == false)
                {
                    dormantNoticeShown = true;
                    // The flag keeps the popup from reopening on later passes. Confirming clears
                    // DormantUser, so the next pass takes the usable-account branch.
                    _dormantPopup.SetConfirmAction(() => { playerData.DormantUser = false; }).Show();
                }

                if (currentLoopCount % 3 == 0)
                    continueText.text = DataManager.Instance.GameLocalization.FindText("data/Text_NotConnectedServerYet2");
                else if (currentLoopCount % 3 == 1)
                    continueText.text = DataManager.Instance.GameLocalization.FindText("data/Text_NotConnectedServerYet2") + ".";
                else
                    continueText.text = DataManager.Instance.GameLocalization.FindText("data/Text_NotConnectedServerYet2") + "..";
            }

            yield return new WaitForFixedUpdate();
            currentLoopCount += 1;
        }

        if (PlayerPrefs.HasKey("WinImageSaveCheck"))
        {
            //타이틀화면 노출보다 먼저 png파일을 삭제한다.
            WinImage.RemoveImgPNG();
            PlayerPrefs.DeleteKey("WinImageSaveCheck");
        }

        // A pending policy update is cleared and shown instead of the boss reward. In that case
        // the boss-kill flag stays set.
        if (PlayerPrefs.GetInt("IsPolicyUpdate", 0) == 1)
        {
            PlayerPrefs.SetInt("IsPolicyUpdate", 0);
            LocalEvents.ShowUpdatePolicyPopup();
        }
        else
        {
            bool akbmSucceedToEnter = LCUser.GetBool(PrefKey.AFTER_KILL_BOSS_MONSTER_SUCCEED_TO_ENTER);
            if (akbmSucceedToEnter)
            {
                LCUser.SetBool(PrefKey.AFTER_KILL_BOSS_MONSTER_SUCCEED_TO_ENTER, false);
                // The gold is read as an int and widened to long, so win rewards of type "gold"
                // can add to it beyond the int range.
                int akbmExperience = PlayerPrefs.GetInt(PrefKey.AFTER_KILL_BOSS_MONSTER_KILL_CHARACTER_EXPERIENCE);
                long akbmGold = PlayerPrefs.GetInt(PrefKey.AFTER_KILL_BOSS_MONSTER_KILL_CHARACTER_GOLD);
                List<Stage_Reward> akbmWinRewards = LCUser.GetJsonClass<List<Stage_Reward>>(PrefKey.AFTER_KILL_BOSS_MONSTER_WIN_REWARD);

                if (akbmWinRewards != null)
                {
                    for (int index = 0; index < akbmWinRewards.Count; index++)
                    {
                        RewardInfo info = DataManager.Instance.GetRewardInfo(akbmWinRewards[index].reward_id);

                        // Rewards whose id has no RewardInfo are skipped. Only "gold" changes a
                        // total; every other type adds nothing here.
                        if (info == null)
                            continue;

                        switch (info.reward_type)
                        {
                            case "gold":
                                long reward_count = Convert.ToInt64(info.reward_count);
                                akbmGold += reward_count;
                                break;

                            case "item":
                                break;

                            case "camp_material":
                                break;

                            default:
                                break;
                        }
                    }
                }

                // The experience line comes first, and a newline is added only when both lines are
                // present. For example, experience 0 and gold 500 yield just the gold line; if
                // both are 0 the popup shows an empty message.
                string rewardMessage = "";
                if (akbmExperience != 0)
                    rewardMessage += string.Format(DataManager.Instance.GameLocalization.FindText("data/After_Kill_Boss_Title_Message1"), akbmExperience);

                if (akbmGold != 0)
                {
                    if (string.IsNullOrEmpty(rewardMessage) == false)
                        rewardMessage += Environment.NewLine;

                    rewardMessage += string.Format(DataManager.Instance.GameLocalization.FindText("data/After_Kill_Boss_Title_Message2"), MyUtill.ConvertBigNum(akbmGold));
                }

                // The wait indicator is hidden before the reward popup is shown.
                SceneChanger.Instance.HideWaitIndicator(0);
                CommonMessagePopupData param = new CommonMessagePopupData();
                param.Button2ActionClose = true;
                param.Message = rewardMessage;
                param.hideDebugView = "After_Kill_Boss_Title_Obtain_Rewards";
                Popup.Instance.ShowCommonMessagePopup(param);
            }
        }
    }

    private void Update()
    {
        // The phone's back key asks before quitting.
        if (Input.GetKeyDown(KeyCode.Escape))
            ShowQuitPopup();
    }

    private void ShowQuitPopup()
    {
        CommonMessagePopupData param = new CommonMessagePopupData();
        param.Message = "Are you sure you want to quit the game?";
        param.Button2ActionClose = true;
        param.PopUpType = PopupType.SmallPopUpLeft;
        param.ContentFontSize = 34;
        // Confirming starts the ask-user coroutine with an empty Finally action.
        param.ConfirmAction = () => {
            Coroutine coroutine = StartCoroutine(LocalEvents.AskUserQuestionCoroutine().
                            Finally(() => { }).
                            StartCoroutine());
        };

        param.Button1String = "Quit";
        Popup.Instance.ShowCommonMessagePopup(param);
    }


    public void OnClick_Start()
    {
        SoundManager.PlayEffect(Resources.Load("DefaultResources/SoundEff/Button_002_Acceptance") as GameObject);
        // The save check runs before the TSV check. If the first stored UID differs from the
        // current uid, a bug report is sent and an exception stops the start.
        List<string> playersUID = PlayerIO.Instance.SaveDataExists();

        if (playersUID.Count > 0 && playersUID[0] != APIConnecter.uid)
        {
            MyUtill.SendBugReporting("Overwritten Save Data to Launcher for ID : " + playersUID[0]);
            throw new Exception("Detected Save Data");
        }

        if (DataManager.Instance.TsvLoaded == false)
            return;
        // Without local save data, the player must pick a nickname first. The game is entered only
        // when the nickname popup reports success.
        if (playersUID.Count == 0)
        {
            LocalEvents.AskRemoteNotificationPermission();
            UI_NicknamePopup nicknamePopup = UI_NicknamePopup.Instantiate();
            nicknamePopup.Activate(this.gameObject);
            nicknamePopup.ConfirmAction = (isSucceed) =>
            {
                if (isSucceed)
                {
                    LoadingUtils.SaveReloadFlag();
                    LocalEvents.EnterGame(true);
                    ScreenOrientationHelper.ResetOrientation();
                }
            };

            // This is set right after the popup is created, before the player confirms.
            nicknamePopup.UseFreeCoupon = false;
            return;
        }

        // The reload flag is saved before entering the game, and the orientation is reset
        // afterwards.
        LoadingUtils.SaveReloadFlag();
        LocalEvents.EnterGame(true);
        ScreenOrientationHelper.ResetOrientation();
    }

    /// <summary>
    /// The build's part of the version text, e.g. " Android" or " Android DEV".
    /// </summary>
    private string MakeBuildInfoMsg(string targets, bool isDev)
    {
        return " " + targets + (isDev ? " DEV" : "");
    }
}
