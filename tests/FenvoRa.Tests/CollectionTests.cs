using System.Linq;
using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    // The fish collection: caught fish with sizes, the rate, the reward.
    public class CollectionTests : GameFixture
    {
        // Home's collection button, the given fish caught.
        void OpenCollection(params int[] caughtFishIds)
        {
            Run("frames:100");
            foreach (int id in caughtFishIds)
                DBManager.SaveCatchFish(id);
            Run("scene:Home", "frames:10", "call:UIManager_Home.OnClick_Collection", "frames:30");
        }

        /// <summary>
        /// This is every fish id in any of the stage's waves, with repeats dropped and order of
        /// first appearance kept.
        /// </summary>
        static int[] FishOf(int stageId) => StageManager.GetStageData(stageId).wavesFishId.SelectMany(x => x).Distinct().ToArray();

        static string[] Lines(CollectionCell cell) => cell.fishTexts.Where(x => x.gameObject.activeSelf).Select(x => x.text).ToArray();

        // The stage list's shown lines, without their rates.
        static string[] StageList() => UIManager_Collection.instance.cscs.stampTexts.Where(x => x.gameObject.activeSelf).Select(x => x.text.Substring(0, x.text.LastIndexOf(' '))).ToArray();

        [Fact]
        public void AStagesFishShowCaughtWithSizeOrUnknownAndBackGoesHome()
        {
            // Only the stage's first fish is caught, so its line has a size and every other line
            // is "?".
            OpenCollection(FishOf(1)[0], 45);
            Run("call:UIManager_Collection.OnClick_StageButton:1", "call:UIManager_Collection.OnClickRadar");
            var cell = UIManager_Collection.instance.scrollSnap.spotCell;

            var lines = Lines(cell);
            Assert.Equal(FishOf(1).Length, lines.Length);
            Assert.EndsWith("cm", lines[0]);
            Assert.All(lines.Skip(1), x => Assert.Equal("?", x));
            // The rate is 1 of the stage's fish, rounded: with 7 fish, 100/7 = 14.28 shows "14%".
            Assert.EndsWith($"_percentageText: {100f / lines.Length:0}%", Log.Last(x => x.Contains("_percentageText")));
            Assert.Contains(Log, x => x.EndsWith($"_stageListPanel/Text1: {cell.titleText.text} {100f / lines.Length:0}%"));
            // Stage 1 is not complete: its reward is refused.
            int money = Global.money;
            Run("call:UIItem_Collection.OnClick_KingsizeReward");
            Assert.Equal(money, Global.money);
            Assert.DoesNotContain(Log, x => x.StartsWith("collection reward"));

            // A caught creature has its name.
            Run("call:UIManager_Collection.OnClick_StageButton:3");
            Assert.DoesNotMatch("^ ", Lines(cell).Single(x => x != "?"));

            // Island 0's radar turns to its deep sea and back; each stage is listed in one sea.
            Run("call:UIManager_Collection.OnClick_StageButton:0");
            var normalSea = StageList();
            Run("call:UIManager_Collection.OnClickRadar");
            Assert.Equal(100, cell.stageId);
            var deepSea = StageList();
            // Each stage name is in exactly one of the two lists, since their joined, sorted names
            // equal all stage names.
            Assert.Equal(StageData.List.Select(x => x.stageName).OrderBy(x => x), normalSea.Concat(deepSea).OrderBy(x => x));
            Run("call:UIManager_Collection.OnClickRadar");
            Assert.Equal(0, cell.stageId);

            // A swipe up shows the next stage, one down the one before.
            Run("swipe:500,800,0,-300");
            Assert.Equal("Kelp Forest", cell.titleText.text);
            Run("swipe:500,800,0,300");
            Assert.Equal(0, cell.stageId);

            Run("call:UIManager_Collection.OnClick_Back", "frames:30");
            Assert.Equal("[scene] Home", Log.Last(x => x.StartsWith("[scene]")));
        }

        [Fact]
        public void ACompleteStagesRewardIsPaidOnceAndSaved()
        {
            OpenCollection(FishOf(1).Concat(FishOf(0)).ToArray());
            Run("call:UIManager_Collection.OnClick_StageButton:1");
            int money = Global.money;
            // Stage 1's reward is the sum of its fish prices, cast to int after summing.
            int reward = (int)FishOf(1).Sum(x => DataManager.instance.allFishDatas[0][x].price);

            Run("call:UIItem_Collection.OnClick_KingsizeReward");
            Assert.Equal(money + reward, Global.money);
            Run("call:UIItem_Collection.OnClick_KingsizeReward", "call:UIManager_Collection.GetReward_KingSize:0");
            Assert.Equal(money + reward, Global.money);

            // Island 0's fish (first tab): the first asked pays its stage's reward, the others are refused.
            reward += (int)FishOf(0).Sum(x => DataManager.instance.allFishDatas[0][x].price);
            Run("call:UIManager_Collection.GetReward_KingSize:1", "call:UIManager_Collection.GetReward_KingSize:2");
            Run("call:UIManager_Collection.GetReward_KingSize:0");
            Assert.Equal(money + reward, Global.money);

            Restart();
            // No catches are added after the restart. The paid reward must come from the save and
            // not be paid again.
            OpenCollection();
            Run("call:UIManager_Collection.OnClick_StageButton:1", "call:UIItem_Collection.OnClick_KingsizeReward");
            Assert.Equal(money + reward, Global.money);
        }

        [Fact]
        public void TheCollectionsShareNamesTheCaughtFish()
        {
            OpenCollection(1);
            Run("call:UIManager_Collection.OnClick_Share", "frames:70");

            string name = DataManager.instance.fishTextData.First(x => x.id == DataManager.instance.allFishDatas[0][1].name).text;
            Assert.Contains(Log, x => x.StartsWith($"[share] title={name} subject={name} text={name} "));
        }
    }
}
