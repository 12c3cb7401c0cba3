using System.Collections.Generic;
using FenvoRa.SDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace FenvoRa.Tests
{
    public class TitleJobTests : GameFixture
    {
        [Fact]
        public void LaunchLoadsTheDataReadiesTheContinueButtonAndAsksConsentUntilAgreed()
        {
            Run("frames:150");
            var title = Object.FindObjectOfType<UIManager_Title>();
            Assert.True(DataManager.Instance.TsvLoaded);
            Assert.NotEmpty(DataManager.instance.allFishDatas);
            Assert.False(string.IsNullOrEmpty(APIConnecter.uid));
            Assert.Contains("[sound] BGM Title_BGM at 1", Log);
            Assert.Contains(Log, l => l.StartsWith("[ui] UIManager_Title/versionText: Version: "));
            Assert.True(title.continueButtonObject.activeSelf);
            Assert.True(title.continueButtonObject.GetComponent<Button>().interactable);
            Assert.True(title.GetComponentInChildren<GdprCheckPopup>(true).gameObject.activeSelf);

            // The title shows the signed-in id when it comes again.
            Run("scene:Title", "frames:5");
            string uid = LoginManager.Instance.GetCachedUid();
            Assert.NotEmpty(uid);
            Assert.Contains("[ui] UidText/_text: " + uid, Log);

            PlayerPrefs.SetInt("gdpr2", 1);
            Restart();
            Run("frames:150");
            var popup = Object.FindObjectOfType<UIManager_Title>().GetComponentInChildren<GdprCheckPopup>(true);
            Assert.False(popup.gameObject.activeSelf);
            Assert.False(popup.Background.activeSelf);
        }

        [Fact]
        public void NewPlayerGivesANickname_AReturningPlayerGoesStraightHome_AnotherAccountsSaveStopsTheStart()
        {
            Run("frames:150", "call:UIManager_Title.OnClick_Start");
            var popup = Object.FindObjectOfType<UI_NicknamePopup>();
            Assert.True(popup.gameObject.activeInHierarchy);

            popup.OnClick_Confirm("  ");
            Run("frames:30");
            Assert.True(popup.gameObject.activeSelf);
            Assert.DoesNotContain("[scene] Home", Log);

            Run("call:UI_NicknamePopup.OnClick_Confirm:Bob", "frames:60");
            Assert.Equal("Bob", PlayerPrefs.GetString("Nickname"));
            Assert.Contains("[scene] Home", Log);

            Restart();
            Log.Clear();
            Run("frames:150", "call:UIManager_Title.OnClick_Start", "frames:60");
            Assert.Null(Object.FindObjectOfType<UI_NicknamePopup>());
            Assert.Contains("[scene] Home", Log);
            Assert.Equal("Bob", PlayerPrefs.GetString("Nickname"));

            Restart();
            Log.Clear();
            Run("frames:150");
            APIConnecter.uid = "someone-else";
            Run("call:UIManager_Title.OnClick_Start", "frames:60");
            Assert.Contains(Log, l => l.Contains("Detected Save Data"));
            Assert.DoesNotContain("[scene] Home", Log);
        }

        [Fact]
        public void TermsPopupOpensThePrivacyPolicyOnTheTitle()
        {
            Run("frames:100", "call:Popup.ShowPopupTerms", "frames:10");
            Assert.Contains(Log, l => l.StartsWith("[ui] PopupManager/popup_attendance_opt/descText: "));
            Assert.DoesNotContain(Log, l => l.StartsWith("[ui] PopupManager/popup_attendance_opt/") && l.EndsWith(": NULL"));
            Run("call:Popup.OnClick_NO", "frames:20");
            Assert.Contains("OpenURL: https://studio.example/privacy_policy.html", Log);
            Assert.Null(Object.FindObjectOfType<Popup>());
        }

        [Fact]
        public void ASecondTapWhileThePopupClosesDoesNothing()
        {
            Run("frames:100", "call:Popup.ShowPopupTerms", "frames:10", "call:Popup.OnClick_NO", "frames:3", "call:Popup.OnClick_NO", "frames:20");
            Assert.Single(Log.FindAll(l => l == "OpenURL: https://studio.example/privacy_policy.html"));
        }

        [Fact]
        public void TheAccountLinkSignsInThePressedPlatformAndLinksIt()
        {
            try
            {
                Run("frames:60", "scene:Home");
                foreach (string step in new[] { "LoginGoogle", "LoginFacebook", "ConnectGoogle", "ConnectFacebook" })
                {
                    Run("call:OptionPanel.OnClick_AccountLink", "call:Popup_AccountLink.OnClick_" + step, "frames:2");
                    if (step == "LoginFacebook")
                    {
                        Assert.Equal(LoginPlatformState.Login, APIConnecter.Instance.LoginPlatformState(LoginPlatform.GooglePlay));
                        Assert.Equal(LoginPlatformState.Login, APIConnecter.Instance.LoginPlatformState(LoginPlatform.Facebook));
                    }
                }
                Assert.Contains(Log, l => l.StartsWith("[gpgs] signed in local-"));
                Assert.Equal(2, Log.FindAll(l => l.StartsWith("[facebook] signed in local-")).Count);
                Assert.Equal(LoginPlatformState.Connect, APIConnecter.Instance.LoginPlatformState(LoginPlatform.GooglePlay));
                Assert.Equal(LoginPlatformState.Connect, APIConnecter.Instance.LoginPlatformState(LoginPlatform.Facebook));
                Assert.Equal(LoginPlatformState.NoLogin, APIConnecter.Instance.LoginPlatformState(LoginPlatform.GameCenter));
            }
            finally { Global.loginPlatform = LoginPlatform.None; }
        }

        [Fact]
        public void FailedSignInsFallBackOrOfferARetryThatReturnsToTheTitle()
        {
            Run("frames:100");
            LoginManager.Instance.Login(LoginPlatform.GameCenter, null);
            LoginManager.Instance.LoginFailed("ERROR_NETWORK");
            Assert.Equal(AuthType.LC_IL_GL, LoginManager.Instance.curLoginPlatform);
            Assert.False(LoginManager.Instance.HasPlayer);

            LoginManager.Instance.AuthDataFailed("500");
            Run("frames:10");
            Assert.Contains("[ui] PopupManager/popup_attendance_opt/descText: " + LocalizationManager.GetText("login_fail_failed_login"), Log);
            Run("call:Popup.OnClick_OK", "frames:30");
            Assert.Contains(Log, l => l.StartsWith("[analytics] AuthData_Failed"));
            Assert.Equal(2, Log.FindAll(l => l == "[scene] Title").Count);
        }

        const string BirthYearConfirm = "tap:UIManager_Title/_gdprPopup/_birthYearCheckPopup/_confirmButton/_button";
        const string BirthYearDrag = "drag:UIManager_Title/_gdprPopup/_birthYearCheckPopup/_yearScroll/_scrollRect:0,";

        [Fact]
        public void AnUntouchedYearStays_AnAdultsYearIsConsentEnough()
        {
            Run("frames:60");
            var years = Object.FindObjectOfType<BirthYearScroll>();
            int untouched = years.CurrSelectedYear;
            Run("frames:240");
            Assert.Equal(untouched, years.CurrSelectedYear);
            Run(BirthYearDrag + "600", "frames:150");
            Assert.NotEqual(untouched, years.CurrSelectedYear);
            // The list starts at 1903, one cell a year: the year taken is the snapped cell's.
            Assert.Equal(1903 + years.GetComponentInChildren<SUILoopScroll>().BestMatchedCell.GetSiblingIndex(), years.CurrSelectedYear);
            Run(BirthYearConfirm, "frames:20");
            Assert.Contains("OnConfirm set year : " + years.CurrSelectedYear, Log);
            Assert.Equal(1, PlayerPrefs.GetInt("gdpr2", -1));
            Assert.True(GdprChecker.AgreedGdpr());
            Assert.False(Object.FindObjectOfType<UIManager_Title>().GetComponentInChildren<GdprCheckPopup>(true).gameObject.activeSelf);
        }

        [Fact]
        public void AnUnderAgeYearNeedsBothAgreementRowsTicked()
        {
            Run("frames:150", BirthYearDrag + "4500", "frames:150", BirthYearConfirm, "frames:20");
            Assert.Equal(-1, PlayerPrefs.GetInt("gdpr2", -1));
            var confirm = GameObject.Find("UIManager_Title/_agreementPopup/_confirmButton/_button").GetComponent<Button>();
            Assert.False(confirm.interactable);

            Run("tap:UIManager_Title/_agreementPopup/_serviceCheckEntry/_button");
            Run("tap:UIManager_Title/_agreementPopup/_serviceCheckEntry/_descButton");
            Assert.False(confirm.interactable);
            Run("tap:UIManager_Title/_agreementPopup/_personalInfoCheckEntry/_button");
            Assert.True(confirm.interactable);
            Run("tap:UIManager_Title/_agreementPopup/_confirmButton/_button", "frames:20");
            Assert.Equal(1, PlayerPrefs.GetInt("gdpr2", -1));
            Assert.Contains(Log, l => l.StartsWith("OpenURL: https://fenvora.example/agreement_"));
        }

        [Fact]
        public void DormantNoticeWakesTheAccountOnlyOnceTicked()
        {
            Run("frames:1");
            DataManager.Instance.PlayerData.DormantUser = true;
            Run("frames:150");
            var title = Object.FindObjectOfType<UIManager_Title>();
            var continueButton = title.continueButtonObject.GetComponent<Button>();
            Assert.Contains("[ui] UIManager_Title/_dormantPopup/rtBody/message: Your <color=#FF5FE4>0d accumulated</color> balance has been cleared", Log);
            // A popup closed over the waiting title leaves the status text in view.
            Run("call:Popup_FacebookToGameCenter.Show", "frames:10", "call:Popup_FacebookToGameCenter.OnClick_Later", "frames:15");
            Assert.True(title.continueText.gameObject.activeInHierarchy);
            Assert.StartsWith(Text("data/Text_NotConnectedServerYet2"), title.continueText.text);

            const string confirm = "tap:UIManager_Title/_dormantPopup/confirmButton/_button";
            Run(confirm, "frames:5");
            Assert.True(DataManager.Instance.PlayerData.DormantUser);
            Assert.False(continueButton.interactable);

            Run("call:DormantPopup.OnClick_Check", confirm, "frames:5");
            Assert.False(DataManager.Instance.PlayerData.DormantUser);
            Assert.Null(Object.FindObjectOfType<DormantPopup>());
            Assert.True(continueButton.interactable);
        }

        [Fact]
        public void ClosingTheDormantNoticeLeavesTheStartLocked()
        {
            Run("frames:1");
            DataManager.Instance.PlayerData.DormantUser = true;
            Run("frames:150", "call:DormantPopup.OnClick_Close", "frames:30");
            Assert.Null(Object.FindObjectOfType<DormantPopup>());
            Assert.False(Object.FindObjectOfType<UIManager_Title>().continueButtonObject.GetComponent<Button>().interactable);
        }

        [Fact]
        public void BossKillRewardsAddUpOnceIgnoringUnknownIds()
        {
            Run("frames:1");
            LCUser.SetBool(PrefKey.AFTER_KILL_BOSS_MONSTER_SUCCEED_TO_ENTER, true);
            PlayerPrefs.SetInt(PrefKey.AFTER_KILL_BOSS_MONSTER_KILL_CHARACTER_EXPERIENCE, 30);
            PlayerPrefs.SetInt(PrefKey.AFTER_KILL_BOSS_MONSTER_KILL_CHARACTER_GOLD, 500);
            PlayerPrefs.SetString(PrefKey.AFTER_KILL_BOSS_MONSTER_WIN_REWARD, "[{\"reward_id\":2},{\"reward_id\":99},{\"reward_id\":3}]");
            Run("frames:150");
            Assert.Contains("[popup] After_Kill_Boss_Title_Obtain_Rewards", Log);
            Assert.Contains("[ui] PopupManager/popup_attendance_opt/descText: " + string.Format(Text("data/After_Kill_Boss_Title_Message1"), 30) + "\n" + string.Format(Text("data/After_Kill_Boss_Title_Message2"), MyUtill.ConvertBigNum(2000)), Log);
            Assert.False(LCUser.GetBool(PrefKey.AFTER_KILL_BOSS_MONSTER_SUCCEED_TO_ENTER));

            Run("call:Popup.OnClick_NO", "frames:20");
            Assert.Null(Object.FindObjectOfType<Popup>());
            Restart();
            Run("frames:150");
            Assert.Single(Log.FindAll(l => l == "[popup] After_Kill_Boss_Title_Obtain_Rewards"));
        }

        [Fact]
        public void AChangedPolicyTimeIsAgreedFirstAndTheBossRewardWaits()
        {
            const string policy = "[ui] PopupManager/popup_attendance_opt/descText: ";
            Run("frames:150");
            Restart();
            Run("frames:150");
            Assert.DoesNotContain(policy + Text("data/Policy_Update_Message"), Log);

            LCUser.SetInt("LC_PolicyTime", 20260601);
            LCUser.SetBool(PrefKey.AFTER_KILL_BOSS_MONSTER_SUCCEED_TO_ENTER, true);
            Restart();
            Run("frames:150");
            Assert.Contains(policy + Text("data/Policy_Update_Message"), Log);
            Assert.False(GdprChecker.AgreedGdpr());

            Run("call:Popup.OnClick_OK", "frames:20");
            Assert.True(GdprChecker.AgreedGdpr());
            Assert.Equal(0, PlayerPrefs.GetInt("IsPolicyUpdate"));
            Assert.True(LCUser.GetBool(PrefKey.AFTER_KILL_BOSS_MONSTER_SUCCEED_TO_ENTER));
            Assert.DoesNotContain("[popup] After_Kill_Boss_Title_Obtain_Rewards", Log);
        }

        [Fact]
        public void AfterTheEndingTheHeroWinksWhenTapped()
        {
            Global.sawEnding = true;
            try
            {
                Run("frames:10");
                var title = Object.FindObjectOfType<UIManager_Title>();
                var hero = Object.FindObjectOfType<AfterEndingTitle>();
                Assert.False(title.characterRT.gameObject.activeSelf);
                var character = hero.transform.Find("_characterImageTransform");
                var eye = hero.transform.Find("_eyeImage").GetComponent<Image>();
                var light = hero.transform.Find("_harpoonLightObject").gameObject;

                Run("call:AfterEndingTitle.OnClickCharacterTouchDown", "call:AfterEndingTitle.OnClickCharacterTouchUp", "frames:15");
                Assert.Equal("_winkSprite", eye.sprite.name);
                Assert.True(light.activeSelf);
                Assert.Equal(Vector3.one, character.localScale);

                Run("frames:30");
                Assert.Equal("_defaultSprite", eye.sprite.name);
                Assert.False(light.activeSelf);
                Assert.Equal(new Vector3(0.9f, 0.9f, 1f), character.localScale);
            }
            finally { Global.sawEnding = false; }
        }

        [Fact]
        public void BackKeyOnTheTitleAsksThenSavesAndQuits()
        {
            Run("frames:150", "key:Escape", "frames:10");
            Assert.Contains("[ui] PopupManager/popup_attendance_opt/descText: Are you sure you want to quit the game?", Log);
            Assert.False(UnityEngine.StandIn.Engine.QuitRequested);
            Run("call:Popup.OnClick_OK", "frames:5");
            Assert.Contains(Log, l => l.StartsWith("[server] SaveServerData"));
            Assert.True(UnityEngine.StandIn.Engine.QuitRequested);
        }

        [Fact]
        public void BackKeyAtHomeAsksBeforeQuitting_CancelStays()
        {
            Run("scene:Home", "frames:30", "key:Escape", "frames:10", "call:Popup.OnClick_NO", "frames:10");
            Assert.False(UnityEngine.StandIn.Engine.QuitRequested);
            Run("key:Escape", "frames:10");
            Assert.Contains("[ui] Popup(Clone)/titleText: Exit", Log);
            Run("call:Popup.OnClick_OK");
            Assert.True(UnityEngine.StandIn.Engine.QuitRequested);
        }

        [Fact]
        public void AdTrackingIsRequestedOnlyAfterThePlayerAllows()
        {
            Run("scene:Home", "frames:10");
            int settled = 0;
            IDFAPivot.ShowPopupIDFA(() => settled++);
            Run("frames:5");
            var popup = Object.FindObjectOfType<Popup_IDFA>();
            Assert.NotNull(popup);
            Run("call:Popup_IDFA.OnClick_Later", "frames:5");
            Assert.Equal(1, settled);
            Assert.DoesNotContain("[adtracking] permission requested: authorized", Log);
            Assert.Equal("00000000-0000-0000-0000-000000000000", AdTracking.Instance.GetAdvertisingId());

            Run("call:IDFAPivot.ShowPopupIDFA:", "frames:5", "call:Popup_IDFA.OnClick_Allow", "frames:5");
            Assert.Contains("[adtracking] permission requested: authorized", Log);
            Assert.False(popup.gameObject.activeSelf);
            Assert.StartsWith("local-ad-", AdTracking.Instance.GetAdvertisingId());
        }

        [Fact]
        public void FacebookAccountMovesToGameCenterOnlyWhenAsked()
        {
            Run("frames:150");
            var popup = Object.FindObjectOfType<Popup_FacebookToGameCenter>(true);
            Assert.False(popup.gameObject.activeSelf);

            Run("call:Popup_FacebookToGameCenter.Show", "frames:10");
            Assert.True(popup.gameObject.activeSelf);
            Run("call:Popup_FacebookToGameCenter.OnClick_Later", "frames:15");
            Assert.False(popup.gameObject.activeSelf);
            Assert.Equal(LoginPlatformState.NoLogin, APIConnecter.Instance.LoginPlatformState(LoginPlatform.GameCenter));

            Run("call:Popup_FacebookToGameCenter.Show", "frames:10", "call:Popup_FacebookToGameCenter.OnClick_AccountLink", "frames:15");
            Assert.False(popup.gameObject.activeSelf);
            Assert.Equal(LoginPlatformState.Connect, APIConnecter.Instance.LoginPlatformState(LoginPlatform.GameCenter));
        }

        static string Text(string key) { return DataManager.Instance.GameLocalization.FindText(key); }
    }
}
