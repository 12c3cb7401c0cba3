/*
 * Drives the options screen. It fills the labels in the current language, marks the selected
 * language button, binds the two volume bars to the saved option values and handles the
 * leaderboard, restore, language, community, support and terms buttons. Choosing a language writes
 * the new id to GameManager and the player data. After a confirmation popup it then rebuilds the
 * character and relabels the screen, first downloading the cloud save for that language when the
 * player is signed in and has one. The language list slides in and out with DOTween, and
 * isShowLanguagePopup tracks it. A shared cooldown of about three seconds in
 * GameManager.delayCheck, started by CoDelayCheck, keeps the leaderboard and a language change
 * from being triggered again too soon.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

using static E;

public class OptionPanel : MonoBehaviour
{
    private const float POPUP_PADDING = 14.0f;

    /// <summary>
    /// Anchored X the language list slides to when shown. Its negation is the list's hidden
    /// position and also where MoveToSidePosition pushes the body.
    /// </summary>
    private const float LANGUAGE_TO_X_POS = 176.0f;
    private const float LANGUAGE_FROM_X_POS = 0.0f;

    /// <summary>
    /// bodyRT is the main option body and ranguageRT the language list; both are animated only
    /// along anchored X.
    /// </summary>
    public RectTransform bodyRT;
    public RectTransform ranguageRT;

    public Text titleText;

    public Text achievementText;
    public Text leaderboardText;
    public Text accountLinkText;
    public Text languageText;
    public Text communityText;
    public Text moregamesText;
    public Text qaText;
    public Text eulaText;

    public Image languagePopupToggleButtonImage;
    /// <summary>
    /// Flipped at the start of each slide, not at its end, so a second click during a tween
    /// reverses it at once.
    /// </summary>
    private bool isShowLanguagePopup;
    public GameObject languagePopupObject;

    /// <summary>
    /// languageButtonImages and languageFlagRects are indexed by Language value. The loops run over
    /// languageButtonImages.Length and also index languageFlagRects, so the flag array needs at
    /// least as many entries.
    /// </summary>
    public Button[] languageButtons;
    public Image[] languageButtonImages;

    [SerializeField] private RectTransform[] languageFlagRects;

    [Header("Restore Button")]
    public Image restoreBtnImage;
    public Image restoreIconImage;

    [Header("Popups")]
    public Popup_AccountLink accountLinkPopup;

    [Header("Audio Controll")]
    public AudioProgressBar audioProgressBar_SFX;
    public AudioProgressBar audioProgressBar_BGM;

    [Header("For Debugging")]
    private Color defaultColor;
    private Color selectColor;

    /// <summary>
    /// Holds the running show or hide coroutine so Hide can stop it before starting another.
    /// </summary>
    private Coroutine _showPopup;

    /// <summary>
    /// Language highlighted in the list, and also the index into the button and flag arrays.
    /// </summary>
    private E.Language selectLan;

    private Coroutine _delayCheck = null;

    private void Awake()
    {
        // curLanguage is saved as languageId + 1 in ChangeLanguage, so one is subtracted here. For
        // example, a saved 1 gives the Language with value 0.
        selectLan = (E.Language)(Managers.data.player.curLanguage - 1);

        // When English is selected, the English colour marks the selection and the Korean colour
        // the rest. Every other language swaps the two.
        if (Language.English == selectLan)
        {
            selectColor = Language.English.GetTextColor();
            defaultColor = Language.Korean.GetTextColor();
        }
        else
        {
            selectColor = E.Language.Korean.GetTextColor();
            defaultColor = E.Language.English.GetTextColor();
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);

        // Labels are filled here only when CheckServiceEnable returns false; otherwise Show only
        // activates the object.
        if (LocalDataManager.CheckServiceEnable() == false)
        {
            SetLanguagePopup();
        }
    }

    public void Hide()
    {
        // Stopping the previous coroutine first keeps a show and a hide from animating the same
        // rects at once.
        if (_showPopup != null)
        {
            StopCoroutine(_showPopup);
            _showPopup = null;
        }

        _showPopup = StartCoroutine(CoHidePopup());
    }

    private IEnumerator CoShowPopup()
    {
        // The list object is activated before animating so that it is visible during the show
        // animation.
        languagePopupObject.SetActive(true);

        // The body animates first and the list second, and each animation waits for the one before
        // it.
        yield return UIAnimationManager.instance.Play(UIAnimationManager.Type.Option_Popup_Show, bodyRT);
        yield return UIAnimationManager.instance.Play(UIAnimationManager.Type.Option_Popup_Show, ranguageRT);

        _showPopup = null;
    }

    private IEnumerator CoHidePopup()
    {
        // Hiding runs in reverse order, list first, and the list object is deactivated only after
        // both animations end.
        yield return UIAnimationManager.instance.Play(UIAnimationManager.Type.Option_Popup_Hide, ranguageRT);
        yield return UIAnimationManager.instance.Play(UIAnimationManager.Type.Option_Popup_Hide, bodyRT);

        languagePopupObject.SetActive(false);

        _showPopup = null;
    }

    public void SetLanguagePopup()
    {
        titleText.text = Managers.localData.GetText(TextID.GameText.Menu_Option);

        achievementText.text = Managers.localData.GetText(109);

        // When CheckServiceEnable is true, a fixed ranking word per language is used; otherwise
        // the localized Menu_Leaderboard text is used. A languageId outside these five cases
        // leaves the label unchanged.
        switch (GameManager.instance.languageId)
        {
            case (int)Language.English:
                leaderboardText.text = LocalDataManager.CheckServiceEnable() ? "Ranking" : Managers.localData.GetText(TextID.GameText.Menu_Leaderboard);
                break;
            case (int)Language.Korean:
                leaderboardText.text = LocalDataManager.CheckServiceEnable() ? "랭킹" : Managers.localData.GetText(TextID.GameText.Menu_Leaderboard);
                break;
            case (int)Language.Japan:
                leaderboardText.text = LocalDataManager.CheckServiceEnable() ? "ランキング" : Managers.localData.GetText(TextID.GameText.Menu_Leaderboard);
                break;
            case (int)Language.Germany:
                leaderboardText.text = LocalDataManager.CheckServiceEnable() ? "Rangliste" : Managers.localData.GetText(TextID.GameText.Menu_Leaderboard);
                break;
            case (int)Language.Chinese_Simplified:
                leaderboardText.text = LocalDataManager.CheckServiceEnable() ? "排行榜" : Managers.localData.GetText(TextID.GameText.Menu_Leaderboard);
                break;
        }
        accountLinkText.text = Managers.data.player.isLinkedMyAccount ? Managers.localData.GetText(TextID.GameText.Menu_Linked) : Managers.localData.GetText(TextID.GameText.Menu_NotLink);
        languageText.text = Managers.localData.GetText(111);
        communityText.text = Managers.localData.GetText(TextID.GameText.Menu_Community);
        moregamesText.text = Managers.localData.GetText(112);

        qaText.text = Managers.localData.GetText(TextID.GameText.Menu_QnA);
        eulaText.text = Managers.localData.GetText(TextID.GameText.Menu_EULA);

        restoreIconImage.enabled = true;

        // Every button is reset to the unselected look first, so afterwards only the selectLan
        // button is filled and shows its flag.
        for (int i = 0; i < languageButtonImages.Length; ++i)
        {
            languageButtonImages[i].color = defaultColor;
            languageButtonImages[i].fillAmount = 0.0f;
            languageFlagRects[i].gameObject.SetActive(false);
        }

        // selectLan must be a valid index into both arrays, or this throws
        // IndexOutOfRangeException.
        languageButtonImages[(int)selectLan].color = selectColor;
        languageButtonImages[(int)selectLan].fillAmount = 1.0f;
        languageFlagRects[(int)selectLan].gameObject.SetActive(true);

        // Each bar starts at the saved volume within 0 to 1, and its callback writes the new value
        // straight back into the option data.
        audioProgressBar_SFX.InitBarGauge(0.0f, 1.0f, Managers.data.option.soundVolume, delegate (float value)
        {
            Managers.data.option.soundVolume = value;
        });

        audioProgressBar_BGM.InitBarGauge(0.0f, 1.0f, Managers.data.option.musicVolume, delegate (float value)
        {
            Managers.data.option.musicVolume = value;
        });
    }

    public void OnClick_Leaderboard()
    {
        // With the service enabled, the ranking scene opens. Otherwise the platform leaderboard is
        // used, guarded by the shared cooldown.
        if (LocalDataManager.CheckServiceEnable())
        {
            Managers.ingame.EnterRankingScene();
        }
        else
        {
            if (GameManager.delayCheck == false)
            {
                // The cooldown starts before the sign-in check, so even a click that returns early
                // blocks further clicks for about three seconds.
                _delayCheck = StartCoroutine(CoDelayCheck());

                GameManager.instance.OnClick();

                // When isSignInFirstTry is false, the click ends here without opening the
                // leaderboard.
                if (KakaoSignInManager.Instance.isSignInFirstTry == false)
                {
                    return;
                }

                FenvoRa.SDK.GPGS.Instance.LeaderboardShowAll();
            }
            else
            {
                // A click during the cooldown only shows the wait-and-retry popup.
                Popup.UseThisPopup(Managers.localData.GetText(TextID.GameText.Popup_Wait_Retry));
            }
        }
    }

    public void OnClick_Achivement()
    {
        PopupManager.GetIngamePanel<UIAchievementPopup>()?.Show();
    }

    public void OnClick_AccountLink()
    {
        SoundManager.instance.Play(SoundManager.Sounds.UIOptionPanel);

        PopupManager.GetIngamePanel<UIAccountLinkPopup>()?.Show();
    }

    public void OnClick_Language()
    {
        GameManager.instance.OnClick();
        // The same button opens and closes the list, depending on isShowLanguagePopup.
        if (isShowLanguagePopup == false)
        {
            ShowLanguagePopup();
        }
        else
        {
            HideLanguagePopup();
        }
    }

    public void OnClick_Community()
    {
        ConfigDataManager.OpenFacebookCommunity();

        // The cat animation is deferred by one frame, after the community page has been requested.
        Managers.ExecuteAfter1Frame("PlayCatSpine", delegate () 
        {
            CharacterMoveManager.instance.PlayCatSpine();
        });
    }

    public void OnClick_MoreGames()
    {
        ConfigDataManager.OpenMoreGame();
    }

    public void OnClick_QA()
    {
        // With a connection, sign-in starts only when the player is not signed in already. Offline
        // shows the message with text id 798.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (!KakaoSignInManager.Instance.isSignedIn)
            {
                KakaoSignInManager.Instance.SignIn();
            }
        }
        else
        {
            GameManager.PopUpMessage.OnPopUpMessage("", Managers.localData.GetText(798), true);
        }
    }

    public void OnClick_EULA()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // The web view appears over a dimmed background, and OnClick_CloseWebView switches
            // both off.
            GameManager.UiManager.DimmedBG.SetActive(true);
            GameManager.UiManager.WebView.SetActive(true);
        }
        else
        {
            GameManager.PopUpMessage.OnPopUpMessage("", Managers.localData.GetText(798), true);
        }
    }

    public void OnClick_CloseWebView()
    {
        GameManager.UiManager.WebView.SetActive(false);
        GameManager.UiManager.DimmedBG.SetActive(false);
    }

    public void OnClick_Restore()
    {
        GameManager.instance.OnClick();
        Popup.UseThisPopup(Managers.localData.GetText(TextID.GameText.Desc_Pay_Retore), Managers.localData.GetText(TextID.GameText.Desc_Ask_Restore), delegate ()
        {
            GameManager.instance.OnClick();

            // The 50 gem reward and the light effect update below run only when CheckServiceEnable
            // returns false.
            Managers.iap.Restore();
            if (LocalDataManager.CheckServiceEnable() == false)
            {
                Managers.data.player.AddRewardGem(50);
                LoadingManager.instance.controlLightEffectsOption(Managers.data.player.playerLightEffectsOption);
            }

            GameManager.PopUpMessage.OnPopUpMessage("+50 Gem\n" + 
                Managers.localData.GetText(TextID.GameText.Menu_Restore_Get_Desc), "", true);

            // Attendance push and StopPlayDay(10) run only when this play reason flag is set. The
            // chapter flag below gates the unlimited push in the same way.
            if (Managers.data.player.playReson.is출석체크_2_USED)
            {
                LocalNotificationManager.instance.SetAttendanceLocalPush();

                Managers.data.player.StopPlayDay(10);
            }

            if (Managers.data.player.playReson.is챕터_2_USED)
            {
                LocalNotificationManager.instance.SetUnlimitedLocalPush();
            }

            Managers.data.player.playReson.isRestorePurchase = true;
        });
    }

    public void OnClick_SetLanguage(int idx)
    {
        // idx is both the Language value and the button index, so the button and flag arrays must
        // follow the order of Language.
        E.Language language = (E.Language)((float)idx);

        // Offline, switching to or from Simplified Chinese is refused with the offline message,
        // while other switches proceed without a connection.
        if (Application.internetReachability == NetworkReachability.NotReachable &&
                           (selectLan == Language.Chinese_Simplified || language == Language.Chinese_Simplified))
        {
            GameManager.PopUpMessage.OnPopUpMessage("", Managers.localData.GetText(798), true);
        }
        else
        {
            // selectLan and the highlight change before ChangeLanguage checks the cooldown, so
            // they change even when that check refuses the switch.
            selectLan = language;

            languageButtonImages[idx].color = selectColor;
            languageButtonImages[idx].fillAmount = 1.0f;
            languageFlagRects[idx].gameObject.SetActive(true);

            for (int i = 0; i < languageButtonImages.Length; ++i)
            {
                if (i != idx)
                {
                    languageButtonImages[i].color = defaultColor;
                    languageButtonImages[i].fillAmount = 0.0f;
                    languageFlagRects[i].gameObject.SetActive(false);
                }
            }

            ChangeLanguage();
        }
    }

    private void ChangeLanguage()
    {
        // A change during a running cooldown only shows the wait popup. Otherwise a new
        // three-second cooldown starts here.
        if (GameManager.delayCheck)
        {
            Popup.UseThisPopup(Managers.localData.GetText(TextID.GameText.Popup_Wait_Retry));
            return;
        }
        else
        {
            _delayCheck = StartCoroutine(CoDelayCheck());
        }

        // Copies selectLan into languageId. A value outside the five listed leaves languageId
        // unchanged.
        if (Language.English == selectLan)
        {
            GameManager.instance.languageId = (int)Language.English;
        }
        else if (Language.Korean == selectLan)
        {
            GameManager.instance.languageId = (int)Language.Korean;
        }
        else if (Language.Japan == selectLan)
        {
            GameManager.instance.languageId = (int)Language.Japan;
        }
        else if (Language.Germany == selectLan)
        {
            GameManager.instance.languageId = (int)Language.Germany;
        }
        else if (Language.Chinese_Simplified == selectLan)
        {
            GameManager.instance.languageId = (int)Language.Chinese_Simplified;
        }

        // Stored one above languageId, the offset that Awake undoes. For example, languageId 2 is
        // saved as 3.
        Managers.data.player.curLanguage = GameManager.instance.languageId + 1;
        Managers.data.player.Save();
        LocalNotificationManager.instance.RemoveNotification();

        // When signed in with a cloud save, the save data for the new language is downloaded
        // first. The game is rebuilt only on success with status 200; any other result hides the
        // loading popup and lets the game run again.
        if (KakaoSignInManager.Instance.isCloudSaveFileExsit == true &&
            KakaoSignInManager.Instance.isSignedIn)
        {
            Popup.UseThisPopup(Managers.localData.GetText(TextID.GameText.Title_Change_Language), 
                Managers.localData.GetText(1001), delegate()
            {
                // The game is paused for the download. Only the failure path below sets isPaused
                // false again.
                CharacterMoveManager.instance.GamePause();

                SceneChanger gameLoadingPopUp = SceneChanger.instance;
                gameLoadingPopUp?.Show(Managers.localData.GetText(TextID.GameText.Popup_Wait_Retry));

                // The callback reports success and a status code, and both must pass before
                // anything is rebuilt.
                StartCoroutine(CloudBackupManager.instance.DownloadCloudSaveDataWithLanguageID(GameManager.instance.languageId,
                    delegate (bool success, uint statusCode)
                    {
                        if (success)
                        {
                            if (statusCode == 200)
                            {
                                Popup.UseThisPopup(Managers.localData.GetText(TextID.GameText.Desc_Changed_Language), 
                                    Managers.localData.GetText(TextID.GameText.Desc_Change_Language), delegate ()
                                {
                                    // Flags are reset, then the character is destroyed and
                                    // regenerated at the held character's position with the saved
                                    // skin.
                                    GameObject.Find("GameManager").GetComponent<GameManager>().prologue = false;
                                    GameManager.instance.isAlreadyOpenedShop = false;

                                    GameManager.instance.annouceReady = false;
                                    GameManager.instance.Ani_Prologue = false;

                                    float x = CharacterMoveManager.instance.holdCharacter.transform.position.x;
                                    float y = CharacterMoveManager.instance.holdCharacter.transform.position.y;
                                    CharacterMoveManager.instance.DestroyCharacter();
                                    CharacterMoveManager.instance.GenerateCharcterAt(x, y);
                                    CharacterMoveManager.instance.SetCharacterSkin(Managers.data.player.GetSkin());

                                    gameLoadingPopUp?.Hide();

                                    Refresh();

                                    MainSceneBanner.Instance.SetInitLanguage();

                                    // After the rebuild, a cloud backup is created and the cloud
                                    // save timer is restarted.
                                    CloudBackupManager.instance.CreateCloudBackupData();
                                    CloudBackupManager.instance.SaveCloudDataTimer(true);
                                }, false);
                                // The return skips the failure lines below. A success with any
                                // status other than 200 falls through to them.
                                return;
                            }
                        }

                        gameLoadingPopUp?.Hide();
                        CharacterMoveManager.instance.isPaused = false;
                    }));
            });
        }
        else
        {
            Popup.UseThisPopup(Managers.localData.GetText(TextID.GameText.Title_Change_Language), 
                Managers.localData.GetText(TextID.GameText.Desc_LanChanging), delegate()
            {
                // Without a cloud save, the same rebuild runs right after confirmation, with no
                // download and no cloud backup.
                CharacterMoveManager.instance.GamePause();

                SceneChanger gameLoadingPopUp = SceneChanger.instance;
                gameLoadingPopUp?.Show(Managers.localData.GetText(TextID.GameText.Popup_Wait_Retry));

                GameObject.Find("GameManager").GetComponent<GameManager>().prologue = false;
                GameManager.instance.isAlreadyOpenedShop = false;

                GameManager.instance.annouceReady = false;
                GameManager.instance.Ani_Prologue = false;

                float x = CharacterMoveManager.instance.holdCharacter.transform.position.x;
                float y = CharacterMoveManager.instance.holdCharacter.transform.position.y;
                CharacterMoveManager.instance.DestroyCharacter();
                CharacterMoveManager.instance.GenerateCharcterAt(x, y);
                CharacterMoveManager.instance.SetCharacterSkin(Managers.data.player.GetSkin());

                gameLoadingPopUp?.Hide();

                Refresh();

                MainSceneBanner.Instance.SetInitLanguage();
            }, false);
        }
    }

    // Asks the player to link the account first; OK opens the account link popup.
    private void NeedLinkPopup()
    {
        Popup.UseThisPopup(Global.Get((int)Global.Popup.PopupState_Link_Title), Global.Get((int)Global.Popup.PopupState_Link_Desc), OnClick_AccountLink);
    }

    private void MoveToSidePosition()
    {
        // Moves the list in and the body to the opposite side by the same distance over 0.4 s.
        ranguageRT.DOAnchorPosX(LANGUAGE_TO_X_POS, 0.4f);
        bodyRT.DOAnchorPosX(-LANGUAGE_TO_X_POS, 0.4f);
    }

    private void MoveToOriginPosition()
    {
        ranguageRT.DOAnchorPosX(-LANGUAGE_TO_X_POS, 0.5f);
        // The body returns over 0.5 s and then calls ShowLanguagePopup, which opens the list, or
        // hides it if it is already marked as shown.
        bodyRT.DOAnchorPosX(0.0f, 0.5f).OnComplete(() =>
        {
            ShowLanguagePopup();
        });
    }

    private void ShowLanguagePopup()
    {
        // Called while the list is shown, this hides it instead, so it also works as a toggle.
        if (!isShowLanguagePopup)
        {
            isShowLanguagePopup = true;
            languagePopupObject.gameObject.SetActive(true);
            ranguageRT.DOAnchorPosX(LANGUAGE_TO_X_POS, 0.4f);
        }
        else 
        {
            HideLanguagePopup();
        }
    }

    private void HideLanguagePopup()
    {
        if (isShowLanguagePopup == true)
        {
            isShowLanguagePopup = false;

            // The list object is deactivated only when its slide-out finishes, while the body
            // returns to X 0 at the same time.
            ranguageRT.DOAnchorPosX(-LANGUAGE_TO_X_POS, 0.4f).OnComplete(() =>
            {
                languagePopupObject.gameObject.SetActive(false);
            });

            bodyRT.DOAnchorPosX(0, 0.4f);
        }
    }

    private void OnApplicationPause(bool isPause)
    {
        // Runs on both pause and resume, since Unity passes the pause state as the flag.
        CheckConnect();
    }

    private void CheckConnect()
    {
        // With no connection, currentSoundState becomes true and musicState is switched off.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (GameManager.instance.currentSoundState == false)
                GameManager.instance.currentSoundState = true;

            Managers.data.option.musicState = false;
        }
    }

    private IEnumerator CoDelayCheck()
    {
        // Adds Time.fixedDeltaTime once per FixedUpdate until the total passes 3 seconds, keeping
        // delayCheck true in the meantime. With a 0.02 s fixed step, that is about 150 steps.
        float currentTime = 0.0f;
        float limitTime = 3.0f;
        GameManager.delayCheck = true;

        while (currentTime <= limitTime)
        {
            currentTime += Time.fixedDeltaTime;
            yield return new WaitForFixedUpdate();
        }

        GameManager.delayCheck = false;
    }

    // Set by the home screen while the panel is open.
    public bool isShowing;

    /// <summary>
    /// Fills the panel's texts again in the current language.
    /// </summary>
    public void Refresh()
    {
        SetLanguagePopup();
    }
}
