using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace FenvoRa.Tests
{
    public class TestBedTests : GameFixture
    {
        InfraTestBed OpenInfra()
        {
            Game.Run("frames:150");
            Game.Run("scene:InfraTestBed");
            return Object.FindObjectOfType<InfraTestBed>();
        }

        [Fact]
        public void J74_InfraTestBedSignsInSavesLoadsAndExtendsTheLevel()
        {
            InfraTestBed bed = OpenInfra();
            Game.Run("call:InfraTestBed.OnClickLoad");
            Assert.Equal("Load Fail", bed.txtLastAction.text);

            Game.Run("call:InfraTestBed.OnClickLoginGameCenter");
            Assert.Equal("Login Success", bed.txtLastAction.text);
            Assert.Contains(Service.Instance.Account.UserIdentifier, bed.txtStatus.text);
            Game.Run("call:InfraTestBed.OnClickSave");
            Game.Run("call:InfraTestBed.OnClickLoad");
            Assert.Equal("Load Success", bed.txtLastAction.text);

            Game.Run("key:E");
            Assert.Equal(2, Service.Instance.User.Level);
            Game.Run("frames:1");
            Game.Run("key:R");
            Assert.Equal(2, Service.Instance.User.Level);
            Game.Run("frames:2");
            Assert.Equal(3, Service.Instance.User.Level);
            Assert.Contains(Log, l => l.StartsWith("[max] rewarded ad"));
        }

        [Fact]
        public void J74_ExhaustedLimitShowsThePopupAndRaisesNothing()
        {
            OpenInfra();
            for (int i = 0; i < 3; i++) { Game.Run("key:E"); Game.Run("frames:1"); }
            Assert.Equal(4, Service.Instance.User.Level);

            Game.Run("key:E");
            Game.Run("frames:1");
            Game.Run("key:R");
            Game.Run("frames:3");

            Assert.Equal(4, Service.Instance.User.Level);
            Assert.Equal("0/3", Object.FindObjectOfType<PopExtendLimit2>().txtCount.text);
            Assert.Contains(Object.FindObjectsOfType<PopExtendLimit>(), p => !(p is PopExtendLimit2));
        }

        [Fact]
        public void J74_RequestWhilePendingIsIgnored()
        {
            InfraTestBed bed = OpenInfra();
            Game.Run("key:R");
            Game.Run("call:InfraTestBed.OnClickLoginGuest");
            Assert.NotEqual("Login Success", bed.txtLastAction.text);

            Game.Run("frames:2");
            Game.Run("call:InfraTestBed.OnClickLoginGuest");
            Assert.Equal("Login Success", bed.txtLastAction.text);
        }

        [Fact]
        public void J75_AdTestBedAnswersAvailabilityPerPlaceAndShowsTheAd()
        {
            Game.Run("frames:150");
            // The title's start settings (ads included) run only while no user id is known, as in a
            // program's first run; an earlier test in this process already knew one.
            AdWrapper.InitOnRuntimeInitialize();
            Game.Run("scene:AdTestBed");
            Text status = GameObject.Find("statusText").GetComponent<Text>();
            Text place = GameObject.Find("placeText").GetComponent<Text>();
            Game.Run("call:AdTestBed.CheckAdAvailable");
            Assert.Equal("False", status.text);
            Game.Run("call:AdTestBed.CheckAdAvailable");
            Assert.Equal("True", status.text);

            Game.Run("call:AdTestBed.ChangePlace");
            Assert.Equal("IngameReward", place.text);
            Game.Run("call:AdTestBed.CheckAdAvailable");
            Assert.Equal("False", status.text);
            Game.Run("call:AdTestBed.ShowTestSuite");
            Assert.True(MaxSdk.IsMediationDebuggerShown);

            Game.Run("call:AdTestBed.ShowAd");
            Game.Run("frames:2");
            Assert.Equal("True", status.text);
            Assert.Contains(Log, l => l.StartsWith("[max] rewarded ad") && l.EndsWith("IngameReward"));
        }

        [Fact]
        public void J76_DebugPanelOpensTheDreamAndSpecialStagesInTheSavedProgress()
        {
            Game.Run("frames:150");
            Game.Run("scene:Home");
            Assert.False(AreaOpenManager.StageOpened(StageManager.DREAM_ID));
            Game.Run("call:HomeDebugPanel.OnClickOpenDreamStage");
            Game.Run("call:HomeDebugPanel.OnClickOpenNyantopiaStage");

            Global.nyantopiaPlayCount = 0;
            Global.LoadServerData(r => { });
            Assert.True(AreaOpenManager.StageOpened(StageManager.DREAM_ID));
            Assert.True(AreaOpenManager.StageOpened(StageManager.NYANTLANTIS_ID));
        }

        [Fact]
        public void J76_SROptionsShowsTheMediationDebugger()
        {
            Game.Run("call:SROptions.ShowMediationDebugger");
            Assert.True(MaxSdk.IsMediationDebuggerShown);
        }
    }
}
