using System;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace FenvoRa.Tests
{
    // The home menus.
    public class HomeMenuTests : GameFixture
    {
        void Home() { Run("frames:60", "scene:Home", "frames:2"); }

        void Ok() { Run("call:Popup.OnClick_OK", "frames:10"); }

        void ServerFile(string name, string json) { File.WriteAllText(Path.Combine(Application.persistentDataPath, name), json); }

        void Buy(int item) { Run("call:UIManager_Home.OnClick_ShowIAPPanel", "frames:2", "call:IAPPanel.OnClick_BuyProduct:" + item, "call:PopupPurchare.OnClick_Buy", "frames:3"); }

        [Fact]
        public void BuyingIsRefusedUnpaidAndGivesTheGoodsOnceWhenPaid()
        {
            Home();
            int gear = Global.gear;
            Buy((int)E.IAPItem.Gear_0);
            Assert.Contains("[iap] purchase failed", Log);
            Assert.Contains("[ui] Popup(Clone)/titleText: 결제에 실패했습니다", Log);
            Assert.Equal(gear, Global.gear);

            Billing.AnswerPaid = true;
            Buy((int)E.IAPItem.Gear_0);
            Assert.Equal(gear + 10, Global.gear);
            Assert.Single(Log.FindAll(l => l.StartsWith("[iap] reward com.fenvora.game.gear_0")));
            Assert.Contains("\"gear\": " + (gear + 10), File.ReadAllText(Path.Combine(Application.persistentDataPath, "server-save.json")));
        }

        [Fact]
        public void RestoreGivesBackOwnedProductsOnceAndNothingUnpaid()
        {
            Home();
            Run("call:UIManager_Home.OnClick_ShowOption");
            Run("call:OptionPanel.OnClick_Restore"); Ok(); Ok();
            Assert.Contains("[iap] restored 0 products", Log);
            Assert.False(Managers.data.player.GetFlag(PlayerData.Flag.PaymentRemovAd25cm));

            Billing.AnswerPaid = true;
            Buy((int)E.IAPItem.RemoveAD);
            PlayerPrefs.DeleteKey("PlayerFlag_PaymentRemovAd25cm");
            Run("call:IAPPanel.OnClick_Restore"); Ok();
            Assert.Contains("[iap] restored 1 products", Log);
            Assert.True(Managers.data.player.GetFlag(PlayerData.Flag.PaymentRemovAd25cm));
            Run("call:IAPPanel.OnClick_Restore"); Ok();
            Assert.Equal(2, Log.FindAll(l => l == "[iap] restored 0 products").Count);
        }

        [Fact]
        public void LanguageChangesWaitThreeSecondsAndTheTakenOneIsKept()
        {
            Home();
            Run("call:UIManager_Home.OnClick_ShowOption");
            var option = UnityEngine.Object.FindObjectOfType<OptionPanel>();
            Run("call:OptionPanel.OnClick_SetLanguage:0"); Ok();
            Run("frames:20", "call:OptionPanel.OnClick_SetLanguage:1");
            Assert.Contains("[ui] Popup(Clone)/titleText: 잠시 후 다시 시도해 주세요", Log);
            Ok();
            Assert.Equal("설정", option.titleText.text);
            Run("frames:60");
            Run("call:OptionPanel.OnClick_SetLanguage:1"); Ok();
            Assert.Equal("Options", option.titleText.text);

            Restart();
            Home();
            Run("call:UIManager_Home.OnClick_ShowOption");
            Assert.Equal("Options", UnityEngine.Object.FindObjectOfType<OptionPanel>().titleText.text);
            Assert.Equal(E.Language.English, Global.language);

            // Signed in with a cloud save, a language with no backup (the download answers 404): the game goes on.
            KakaoSignInManager.Instance.isSignedIn = KakaoSignInManager.Instance.isCloudSaveFileExsit = true;
            try
            {
                Run("call:OptionPanel.OnClick_SetLanguage:0"); Ok();
                Assert.Contains(Log, l => l.StartsWith("[loading] "));
                Assert.False(SceneChanger.instance.LoadingPanel.activeSelf);
                Assert.False(CharacterMoveManager.instance.isPaused);
            }
            finally { KakaoSignInManager.Instance.isSignedIn = KakaoSignInManager.Instance.isCloudSaveFileExsit = false; }
        }

        [Fact]
        public void TheBarsSetTheVolumesThatTheNextStartPlaysAt()
        {
            Home();
            Run("call:UIManager_Home.OnClick_ShowOption", "tap:UIManager_Home/optionPanel/audioProgressBar_BGM");
            Run("drag:UIManager_Home/optionPanel/audioProgressBar_SFX:25,0");
            Assert.Equal(0.75f, SettingManager.Instance.SoundsVolume, 3);
            Assert.Equal("효과음 75%", UnityEngine.Object.FindObjectOfType<OptionPanel>().audioProgressBar_SFX.titleText.text);

            Restart();
            Run("frames:150", "call:UIManager_Title.OnClick_Start");
            Assert.Contains("[sound] BGM Title_BGM at 0", Log);
            Assert.Contains("[sound] Button_002_Acceptance at 0.75", Log);
        }

        [Fact]
        public void TheStageSelectsRankPanelListsTheRankedPlayersBestFirst()
        {
            ServerFile("server-save.json", "{\"ranks\":{\"a\":{\"name\":\"Ann\",\"score\":300},\"b\":{\"name\":\"Bo\",\"score\":900},\"c\":{\"name\":\"Cy\",\"score\":100}}}");
            Run("frames:60", "scene:StageSelect", "frames:60");
            Run("call:UIManager_StageSelect.OnClick_Rank", "frames:15");
            var rank = UnityEngine.Object.FindObjectOfType<RankPanel>();
            Assert.Equal(new[] { "Bo", "Ann", "Cy" }, rank.rankList.ConvertAll(r => r.nameText.text));
            Assert.Equal("900", rank.rankList[0].scoreText.text);

            Home();
            Run("call:UIManager_Home.OnClick_ShowOption", "call:OptionPanel.OnClick_Leaderboard");
            Assert.Contains("[gpgs] leaderboards shown", Log);
        }

        [Fact]
        public void AchievementsUnlockFromTheSavedProgressOnce()
        {
            Home();
            Run("call:UIManager_Home.OnClick_ShowOption");
            PlayerPrefs.SetString("net.CheckShipLevel", "7");
            PlayerPrefs.SetString("net.CheckOxygenTankLevel", "6");
            Run("call:OptionPanel.OnClick_Achivement", "call:OptionPanel.OnClick_Achivement");
            Assert.Single(Log.FindAll(l => l == "[gpgs] achievement ShipLevel7 unlocked"));
            Assert.DoesNotContain("[gpgs] achievement OxygenTankLevel7 unlocked", Log);
            Assert.Contains("[gpgs] achievements shown", Log);
        }

        [Fact]
        public void LinksOpenTheirPages()
        {
            Home();
            Run("call:UIManager_Home.OnClick_ShowOption");
            foreach (string button in new[] { "Community", "MoreGames", "QA", "EULA" })
                Run("call:OptionPanel.OnClick_" + button);
            Assert.Contains("OpenURL: https://studio.example/community", Log);
            Assert.Contains("OpenURL: https://studio.example/games", Log);
            Assert.Contains(Log, l => l.StartsWith("[kakao] signed in"));
            Assert.Contains("OpenURL: https://studio.example/eula.html", Log);
        }

        [Fact]
        public void LinkingShowsInOptionsAndAClashLoadsTheChosenSave()
        {
            Home();
            Run("call:UIManager_Home.OnClick_ShowOption", "call:OptionPanel.OnClick_AccountLink", "call:Popup_AccountLink.OnClick_ConnectFacebook");
            Run("call:UIManager_Home.OnClick_ShowOption");
            Assert.Equal("연동됨", UnityEngine.Object.FindObjectOfType<OptionPanel>().accountLinkText.text);

            ServerFile("server-save.json", "{\"accounts\":{\"" + LoginPlatform.GooglePlay + "\":{\"money\":7777,\"gear\":3,\"day\":9,\"currentStageName\":\"Stage0\"}}}");
            Run("call:Popup_AccountLink.OnClick_ConnectGoogle");
            var select = UnityEngine.Object.FindObjectOfType<Popup_DataSelect>();
            Assert.Contains("Money 7777", select.descText_Bottom.text);
            Run("call:Popup_DataSelect.OnClick_SelectTarget");
            Assert.Equal(7777, Global.money);
            Assert.Null(APIConnecter.Instance.linkTargetData);
        }

        [Fact]
        public void TheArtCostumeIsRefusedWithTooFewCoinsAndBoughtWornAndKeptWithEnough()
        {
            Home();
            Run("call:UIManager_Home.OnClick_Costume", "frames:2");
            Global.money = 400;
            Run("tap:UICostumePopup/scrollSnap/UIItem_Costume1");
            Assert.Contains("costume Art: not enough coins", Log);
            Assert.False(MoneyManager.getInstance.HasCostume(E.CostumeType.Art, (int)E.CostumeType.Art));
            Ok();

            Global.money = 600;
            Run("tap:UICostumePopup/scrollSnap/UIItem_Costume1");
            Assert.Equal(100, DBManager.GetMoney());
            Run("scene:Home", "frames:1");
            Assert.Equal(E.CostumeType.Art, UnityEngine.Object.FindObjectOfType<CharacterMoveManager>().skin);

            Restart();
            Home();
            Assert.True(MoneyManager.getInstance.HasCostume(E.CostumeType.Art, (int)E.CostumeType.Art));
            Assert.Equal((int)E.CostumeType.Art, MoneyManager.getInstance.saveData.customData.costume);
        }

        [Fact]
        public void HomeShowsThePromotionOfARunningNoticeForItsBuildAndCouponsPayOnce()
        {
            Home();
            Assert.False(UnityEngine.Object.FindObjectOfType<UIManager_Home>().promotionPopup.gameObject.activeSelf);

            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            ServerFile("notices.json", "{\"notices\":[{\"type\":1,\"link\":\"/\",\"serverName\":\"memes\",\"startTime\":" + (now - 60) + ",\"endTime\":" + (now + 600)
                + ",\"noticeImage\":{\"global\":\"g.png\"},\"promReward\":{\"type\":\"Gold\",\"amount\":100}}],\"coupons\":{\"GIFT\":{\"type\":\"Gold\",\"amount\":250}}}");
            Environment.SetEnvironmentVariable("FENVORA_BUNDLE_ID", "io.ralvitec.springtment.android.memes");
            try { Run("scene:Home"); }
            finally { Environment.SetEnvironmentVariable("FENVORA_BUNDLE_ID", null); }
            Assert.True(UnityEngine.Object.FindObjectOfType<UIManager_Home>().promotionPopup.gameObject.activeSelf);
            Assert.Contains("[ui] UIManager_Home/promotionPopup/txtRewardAmount: 100", Log);

            int money = Global.money;
            NoticeUtil.UseCoupon("GIFT");
            Assert.Equal(money + 250, Global.money);
            Assert.Equal(money + 250, DBManager.GetMoney());
            NoticeUtil.UseCoupon("NOPE");
            Assert.Equal(money + 250, Global.money);
            Assert.Contains(Log, l => l.StartsWith("coupon refused: "));
        }

        [Fact]
        public void DreamPopupShowsAndReviewAsksTheStore()
        {
            Home();
            Run("call:UIManager_Home.ShowPopupOqupie");
            Assert.True(VisualLimit3Manager.instance.popupOquipe_Animator.GetCurrentAnimatorStateInfo(0).IsName("ShowPopup"));
            Run("call:Popup_Review.Show", "call:Popup_Review.OnClick_Review");
            Assert.Contains("[core] review flow shown", Log);
        }
    }
}
