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
        public void J75_AdTestBedShowsItsPlacesAdThroughTheWrapperAndShowsTheAnswer()
        {
            Game.Run("frames:150");
            Game.Run("scene:AdTestBed");
            Game.Run("frames:2");
            Game.Run("call:AdTestBed.ChangePlace");
            Assert.Equal("IngameReward", GameObject.Find("placeText").GetComponent<Text>().text);

            Game.Run("call:AdTestBed.ShowAd");
            Game.Run("frames:2");
            Assert.Contains("[ad] IngameReward watched", Log);
            Assert.Equal("True", GameObject.Find("statusText").GetComponent<Text>().text);
        }

        [Fact]
        public void J76_DebugPanelOpensTheDreamAndSpecialIslandsOfTheStageSelect()
        {
            Game.Run("frames:150");
            Game.Run("scene:Home");
            Game.Run("call:HomeDebugPanel.OnClickOpenDreamStage");
            Game.Run("call:HomeDebugPanel.OnClickOpenNyantopiaStage");
            Game.Run("scene:StageSelect");
            Game.Run("frames:250");

            var islands = Object.FindObjectOfType<UIManager_StageSelect>().stageButtonList;
            Global.nyantopiaPlayCount = 0;
            Assert.False(islands[StageManager.DREAM_ID].lockIconGameobject.activeSelf);
            Assert.False(islands[StageManager.NYANTLANTIS_ID].lockIconGameobject.activeSelf);
            Assert.True(islands[2].lockIconGameobject.activeSelf);
        }
    }
}
