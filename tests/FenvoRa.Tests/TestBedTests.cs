using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace FenvoRa.Tests
{
    public class TestBedTests : GameFixture
    {
        InfraTestBed OpenInfra()
        {
            // 150 frames let the game finish starting before the test bed scene opens.
            Run("frames:150", "scene:InfraTestBed");
            return Object.FindObjectOfType<InfraTestBed>();
        }

        [Fact]
        public void InfraTestBedSignsInSavesLoadsAndExtendsTheLevel_IgnoresARequestWhilePending()
        {
            InfraTestBed bed = OpenInfra();
            Run("call:InfraTestBed.OnClickLoad");
            // Loading before any sign-in fails.
            Assert.Equal("Load Fail", bed.txtLastAction.text);

            Run("call:InfraTestBed.OnClickLoginGameCenter");
            Assert.Equal("Login Success", bed.txtLastAction.text);
            Assert.Contains(Service.Instance.Account.UserIdentifier, bed.txtStatus.text);
            Run("call:InfraTestBed.OnClickSave", "call:InfraTestBed.OnClickLoad");
            Assert.Equal("Load Success", bed.txtLastAction.text);

            // E raises the level right away. R pays only after the rewarded ad, two frames later,
            // so the level is still 2 one frame after R.
            Run("key:E");
            Assert.Equal(2, Service.Instance.User.Level);
            Run("frames:1", "key:R");
            Assert.Equal(2, Service.Instance.User.Level);
            Run("frames:2");
            Assert.Equal(3, Service.Instance.User.Level);
            Assert.Contains(Log, l => l.StartsWith("[max] rewarded ad"));

            // A request while one is pending is ignored.
            Run("key:R", "call:InfraTestBed.OnClickLoginGuest");
            Assert.NotEqual("Login Success", bed.txtLastAction.text);
            Run("frames:2", "call:InfraTestBed.OnClickLoginGuest");
            Assert.Equal("Login Success", bed.txtLastAction.text);
        }

        [Fact]
        public void ExhaustedLimitShowsThePopupAndRaisesNothing()
        {
            OpenInfra();
            // Three extensions use up the limit: level 1 plus 3 gives 4.
            for (int i = 0; i < 3; i++) { Run("key:E", "frames:1"); }
            Assert.Equal(4, Service.Instance.User.Level);

            // The fourth E and the R after it raise nothing. The popup shows 0 of 3 left, with a
            // plain PopExtendLimit beside the PopExtendLimit2.
            Run("key:E", "frames:1", "key:R", "frames:3");

            Assert.Equal(4, Service.Instance.User.Level);
            Assert.Equal("0/3", Object.FindObjectOfType<PopExtendLimit2>().txtCount.text);
            Assert.Contains(Object.FindObjectsOfType<PopExtendLimit>(), p => !(p is PopExtendLimit2));
        }

        [Fact]
        public void AdTestBedShowsItsPlacesAdThroughTheWrapperAndShowsTheAnswer()
        {
            // ChangePlace moves the test bed to the IngameReward place before the ad is shown.
            Run("frames:150", "scene:AdTestBed", "frames:2", "call:AdTestBed.ChangePlace");
            Assert.Equal("IngameReward", GameObject.Find("placeText").GetComponent<Text>().text);

            Run("call:AdTestBed.ShowAd", "frames:2");
            Assert.Contains("[ad] IngameReward watched", Log);
            Assert.Equal("True", GameObject.Find("statusText").GetComponent<Text>().text);
        }

        [Fact]
        public void DebugPanelOpensTheDreamAndSpecialIslandsOfTheStageSelect()
        {
            Run("frames:150", "scene:Home", "call:HomeDebugPanel.OnClickOpenDreamStage", "call:HomeDebugPanel.OnClickOpenNyantopiaStage");
            Run("scene:StageSelect", "frames:250");

            var islands = Object.FindObjectOfType<UIManager_StageSelect>().stageButtonList;
            Global.nyantopiaPlayCount = 0;
            Assert.False(islands[StageManager.DREAM_ID].lockIconGameobject.activeSelf);
            Assert.False(islands[StageManager.NYANTLANTIS_ID].lockIconGameobject.activeSelf);
            // The debug panel unlocks only the dream and special islands, so island 2 stays
            // locked.
            Assert.True(islands[2].lockIconGameobject.activeSelf);
        }

        [Fact]
        public void CtrlZUndoesTheLastCommandOnce()
        {
            var commands = Object.FindObjectOfType<CommandManager>();
            int undone = 0;
            commands.Push(() => undone += 1);
            commands.Push(() => undone += 10);

            // Z alone undoes nothing. With LeftControl held it undoes only the last push (+10) and
            // leaves one command.
            Run("key:Z");
            Assert.Equal(0, undone);
            Run("frames:1", "key:LeftControl+Z");

            Assert.Equal(10, undone);
            Assert.Equal(1, commands.GetLength());
        }
    }
}
