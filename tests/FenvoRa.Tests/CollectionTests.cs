using System.Linq;
using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    // The fish collection (#13): each stage's fish caught or not with sizes, its rate, and the stage group's reward.
    public class CollectionTests : GameFixture
    {
        // Home's collection button, with the given fish saved as caught.
        void OpenCollection(params int[] caughtFishIds)
        {
            Game.Run("frames:100");
            foreach (int id in caughtFishIds)
                DBManager.SaveCatchFish(id);
            Game.Run("scene:Home");
            Game.Run("frames:10");
            Game.Run("call:UIManager_Home.OnClick_Collection");
            Game.Run("frames:30");
        }

        static int[] FishOf(int stageId) => StageManager.GetStageData(stageId).wavesFishId.SelectMany(x => x).Distinct().ToArray();

        static string[] Lines(CollectionCell cell) => cell.fishTexts.Where(x => x.gameObject.activeSelf).Select(x => x.text).ToArray();

        [Fact]
        public void J61_AStagesFishShowCaughtWithSizeOrUnknownAndBackGoesHome()
        {
            OpenCollection(FishOf(1)[0]);
            Game.Run("call:UIManager_Collection.OnClick_StageButton:1");
            Game.Run("call:UIManager_Collection.OnClickRadar");
            var cell = UIManager_Collection.instance.scrollSnap.spotCell;

            var lines = Lines(cell);
            Assert.Equal(FishOf(1).Length, lines.Length);
            Assert.EndsWith("cm", lines[0]);
            Assert.All(lines.Skip(1), x => Assert.Equal("?", x));
            Assert.EndsWith($"_percentageText: {100f / lines.Length:0}%", Log.Last(x => x.Contains("_percentageText")));
            Assert.Contains(Log, x => x.EndsWith($"_stageListPanel/Text1: {cell.titleText.text} {100f / lines.Length:0}%"));

            Game.Run("call:UIManager_Collection.OnClick_Back");
            Game.Run("frames:30");
            Assert.Equal("[scene] Home", Log.Last(x => x.StartsWith("[scene]")));
        }

        [Fact]
        public void J62_ACompleteStagesRewardIsPaidOnceAndSaved()
        {
            OpenCollection(FishOf(1));
            Game.Run("call:UIManager_Collection.OnClick_StageButton:1");
            int money = Global.money;
            int reward = (int)FishOf(1).Sum(x => DataManager.instance.allFishDatas[0][x].price);

            Game.Run("call:UIItem_Collection.OnClick_KingsizeReward");
            Assert.Equal(money + reward, Global.money);
            Game.Run("call:UIItem_Collection.OnClick_KingsizeReward");
            Game.Run("call:UIManager_Collection.GetReward_KingSize:0");
            Assert.Equal(money + reward, Global.money);

            Restart();
            OpenCollection();
            Game.Run("call:UIManager_Collection.OnClick_StageButton:1");
            Game.Run("call:UIItem_Collection.OnClick_KingsizeReward");
            Assert.Equal(money + reward, Global.money);
        }

        [Fact]
        public void J62_AnIncompleteStagesRewardIsRefused()
        {
            OpenCollection(FishOf(1).Skip(1).ToArray());
            Game.Run("call:UIManager_Collection.OnClick_StageButton:1");
            int money = Global.money;

            Game.Run("call:UIItem_Collection.OnClick_KingsizeReward");
            Assert.Equal(money, Global.money);
            Assert.DoesNotContain(Log, x => x.StartsWith("collection reward"));
        }
    }
}
