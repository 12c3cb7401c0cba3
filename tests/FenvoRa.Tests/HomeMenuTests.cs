using System;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace FenvoRa.Tests
{
    // The home menus (#8): store, options, ranks, account link, costumes, notices and coupons, review.
    public class HomeMenuTests : GameFixture
    {
        void Home() { Game.Run("frames:60"); Game.Run("scene:Home"); Game.Run("frames:2"); }

        void Ok() { Game.Run("call:Popup.OnClick_OK"); Game.Run("frames:10"); }

        void ServerFile(string name, string json) { File.WriteAllText(Path.Combine(Application.persistentDataPath, name), json); }

        void Buy(int item) { Game.Run("call:UIManager_Home.OnClick_ShowIAPPanel"); Game.Run("frames:2"); Game.Run("call:IAPPanel.OnClick_BuyProduct:" + item); Game.Run("call:PopupPurchare.OnClick_Buy"); Game.Run("frames:3"); }

        [Fact]
        public void J22_BuyingIsRefusedUnpaidAndGivesTheGoodsOnceWhenPaid()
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
        public void J23_RestoreGivesBackOwnedProductsOnceAndNothingUnpaid()
        {
            Home();
            Game.Run("call:UIManager_Home.OnClick_ShowOption");
            Game.Run("call:OptionPanel.OnClick_Restore"); Ok(); Ok();
            Assert.Contains("[iap] restored 0 products", Log);
            Assert.False(Managers.data.player.GetFlag(PlayerData.Flag.PaymentRemovAd25cm));

            Billing.AnswerPaid = true;
            Buy((int)E.IAPItem.RemoveAD);
            PlayerPrefs.DeleteKey("PlayerFlag_PaymentRemovAd25cm");
            Game.Run("call:IAPPanel.OnClick_Restore"); Ok();
            Assert.Contains("[iap] restored 1 products", Log);
            Assert.True(Managers.data.player.GetFlag(PlayerData.Flag.PaymentRemovAd25cm));
            Game.Run("call:IAPPanel.OnClick_Restore"); Ok();
            Assert.Equal(2, Log.FindAll(l => l == "[iap] restored 0 products").Count);
        }

        [Fact]
        public void J24_LanguageChangesTheTextsAndIsKeptForTheNextStart()
        {
            Home();
            Game.Run("call:UIManager_Home.OnClick_ShowOption");
            Assert.Equal("설정", UnityEngine.Object.FindObjectOfType<OptionPanel>().titleText.text);
            Game.Run("call:OptionPanel.OnClick_SetLanguage:1"); Ok();
            Assert.Equal("Options", UnityEngine.Object.FindObjectOfType<OptionPanel>().titleText.text);

            Restart();
            Home();
            Game.Run("call:UIManager_Home.OnClick_ShowOption");
            Assert.Equal("Options", UnityEngine.Object.FindObjectOfType<OptionPanel>().titleText.text);
            Assert.Equal(E.Language.English, Global.language);
        }

        [Fact]
        public void J25_DraggingAndTappingTheBarSetTheKeptVolume()
        {
            Home();
            Game.Run("call:UIManager_Home.OnClick_ShowOption");
            var bar = UnityEngine.Object.FindObjectOfType<OptionPanel>().audioProgressBar_BGM;
            var drag = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            Engine.MousePosition = bar.rectTransform.TransformPoint(new Vector3(25f, 0f, 0f));
            bar.OnBeginDrag(drag); bar.OnDrag(drag); bar.OnEndDrag(drag);
            Assert.Equal(0.75f, SettingManager.Instance.MusicVolume, 3);
            Assert.Equal("배경음 75%", bar.titleText.text);

            bar.OnPointerClick(drag);
            Assert.Equal(0f, SettingManager.Instance.MusicVolume);
            Restart();
            Assert.Equal(0f, SettingManager.Instance.MusicVolume);
            Assert.Equal(E.SoundState.Off, SettingManager.Instance.MusicVolumeState);
        }

        [Fact]
        public void J26_RanksListTheScoresTheServerWasSent()
        {
            Home();
            ServerFile("server-save.json", "{\"ranks\":{\"other\":{\"name\":\"Bo\",\"score\":900},\"third\":{\"name\":\"Cy\",\"score\":100}}}");
            APIConnecter.Instance.SetRank("Me", 500, null);
            var rank = UnityEngine.Object.FindObjectOfType<RankPanel>(true);
            rank.gameObject.SetActive(true);
            Assert.Equal("Bo", rank.rankList[0].nameText.text);
            Assert.Equal("Me", rank.rankList[1].nameText.text);
            Assert.Equal("2", rank.rankText_my.text);
            Assert.Equal("500", rank.scoreText_my.text);

            Game.Run("call:UIManager_Home.OnClick_ShowOption");
            Game.Run("call:OptionPanel.OnClick_Leaderboard");
            Assert.Contains("[gpgs] leaderboards shown", Log);
        }

        [Fact]
        public void J27_AchievementsUnlockFromTheSavedProgressOnce()
        {
            Home();
            Game.Run("call:UIManager_Home.OnClick_ShowOption");
            PlayerPrefs.SetString("net.CheckShipLevel", "7");
            PlayerPrefs.SetString("net.CheckOxygenTankLevel", "6");
            Game.Run("call:OptionPanel.OnClick_Achivement");
            Game.Run("call:OptionPanel.OnClick_Achivement");
            Assert.Single(Log.FindAll(l => l == "[gpgs] achievement ShipLevel7 unlocked"));
            Assert.DoesNotContain("[gpgs] achievement OxygenTankLevel7 unlocked", Log);
            Assert.Contains("[gpgs] achievements shown", Log);
        }

        [Fact]
        public void J28_LinksOpenTheirPages()
        {
            Home();
            Game.Run("call:UIManager_Home.OnClick_ShowOption");
            foreach (string button in new[] { "Community", "MoreGames", "QA", "EULA" })
                Game.Run("call:OptionPanel.OnClick_" + button);
            Assert.Contains("OpenURL: https://studio.example/community", Log);
            Assert.Contains("OpenURL: https://studio.example/games", Log);
            Assert.Contains(Log, l => l.StartsWith("[kakao] signed in"));
            Assert.Contains("OpenURL: https://studio.example/eula.html", Log);
        }

        [Fact]
        public void J29_J30_LinkingShowsInOptionsAndAClashLoadsTheChosenSave()
        {
            Home();
            Game.Run("call:UIManager_Home.OnClick_ShowOption");
            Game.Run("call:OptionPanel.OnClick_AccountLink");
            Game.Run("call:Popup_AccountLink.OnClick_ConnectFacebook");
            Game.Run("call:UIManager_Home.OnClick_ShowOption");
            Assert.Equal("연동됨", UnityEngine.Object.FindObjectOfType<OptionPanel>().accountLinkText.text);

            ServerFile("server-save.json", "{\"accounts\":{\"" + LoginPlatform.GooglePlay + "\":{\"money\":7777,\"gear\":3,\"day\":9,\"currentStageName\":\"Stage0\"}}}");
            Game.Run("call:Popup_AccountLink.OnClick_ConnectGoogle");
            var select = UnityEngine.Object.FindObjectOfType<Popup_DataSelect>();
            Assert.Contains("Money 7777", select.descText_Bottom.text);
            Game.Run("call:Popup_DataSelect.OnClick_SelectTarget");
            Assert.Equal(7777, Global.money);
            Assert.Null(APIConnecter.Instance.linkTargetData);
        }

        [Fact]
        public void J32_CostumeIsBoughtWithSavedCoinsWornAndKept()
        {
            Home();
            Game.Run("call:UIManager_Home.OnClick_Costume"); Game.Run("frames:2");
            var art = UnityEngine.Object.FindObjectOfType<UICostumePopup>().scrollSnap.itemList[1];
            Global.money = 300;
            art.OnClick_Character();
            Assert.Equal(300, Global.money);
            Assert.False(MoneyManager.getInstance.HasCostume(E.CostumeType.Art, art.index));

            Global.money = 800;
            art.OnClick_Character();
            Assert.Equal(300, DBManager.GetMoney());
            Assert.True(MoneyManager.getInstance.HasCostume(E.CostumeType.Art, art.index));
            Assert.Equal(art.index, MoneyManager.getInstance.saveData.customData.costume);
            Game.Run("scene:Home"); Game.Run("frames:1");
            Assert.Equal(E.CostumeType.Art, UnityEngine.Object.FindObjectOfType<CharacterMoveManager>().skin);
        }

        [Fact]
        public void J33_NoticesAndCouponsComeFromTheServerFile()
        {
            Home();
            NoticeUtil.GetNoticeList();
            Assert.Empty(NoticeUtil.noticeDataList);

            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            ServerFile("notices.json", "{\"notices\":[{\"type\":1,\"link\":\"https://studio.example/memes\",\"serverName\":\"memes\",\"startTime\":" + (now - 60) + ",\"endTime\":" + (now + 600)
                + ",\"noticeImage\":{\"global\":\"g.png\"}}],\"coupons\":{\"GIFT\":{\"type\":\"Gold\",\"amount\":250}}}");
            NoticeUtil.GetNoticeList();
            Environment.SetEnvironmentVariable("FENVORA_BUNDLE_ID", "io.ralvitec.springtment.android.memes");
            try { Game.Run("call:PromotionPopup.Show"); Game.Run("call:PromotionPopup.OnClick_Promotion"); }
            finally { Environment.SetEnvironmentVariable("FENVORA_BUNDLE_ID", null); }
            Assert.Contains("OpenURL: https://studio.example/memes", Log);

            int money = Global.money;
            NoticeUtil.UseCoupon("GIFT");
            Assert.Equal(money + 250, Global.money);
            Assert.Equal(money + 250, DBManager.GetMoney());
            NoticeUtil.UseCoupon("NOPE");
            Assert.Equal(money + 250, Global.money);
            Assert.Contains(Log, l => l.StartsWith("coupon refused: "));
        }

        [Fact]
        public void J34_J35_DreamPopupShowsAndReviewAsksTheStore()
        {
            Home();
            Game.Run("call:UIManager_Home.ShowPopupOqupie");
            Assert.True(VisualLimit3Manager.instance.popupOquipe_Animator.GetCurrentAnimatorStateInfo(0).IsName("ShowPopup"));
            Game.Run("call:Popup_Review.Show");
            Game.Run("call:Popup_Review.OnClick_Review");
            Assert.Contains("[core] review flow shown", Log);
        }
    }
}
