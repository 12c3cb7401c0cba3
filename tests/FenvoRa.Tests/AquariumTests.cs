using System;
using System.Linq;
using JalvoNor.SQLite;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace FenvoRa.Tests
{
    public class AquariumTests : GameFixture
    {
        // The caught fish get their catch rows (as a dive writes), then the aquarium opens.
        void OpenAquarium(int money, int gear, params int[] caught)
        {
            Run("frames:60");
            using (Client db = new Client())
            {
                foreach (int id in caught) db.Insert(new UserCatchFishList { fishId = id });
            }
            Global.money = money;
            Global.gear = gear;
            Run("scene:Aquarium", "frames:3");
        }

        void SelectFish(int fishId)
        {
            var cell = Object.FindObjectsOfType<AquariumShopCell>().First(c => c.gameObject.activeInHierarchy && c.transform.GetSiblingIndex() == fishId - 1);
            // Unlike the deco tests, the cell's "Button" child is clicked rather than calling
            // OnClick.
            cell.gameObject.FindChild("Button").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        }

        void BuyAndPut(int fishId)
        {
            SelectFish(fishId);
            Run("call:AquariumShopFishInfoPanel.OnFishBuyButtonClicked", "call:AquariumShopFishInfoPanel.OnFishPutButtonClicked");
        }

        static void AgeFishInTank(double hours)
        {
            // Only fish in a tank are aged (tankID -1 means taken out). The time in the tank is
            // moved back so EXP has gathered.
            foreach (var fish in UserAquariumData.Instance.allFishDatas.Where(f => f.tankID >= 0)) fish.tankInDate = fish.tankInDate.AddHours(-hours);
        }

        static string Text(string path) => GameObject.Find(path).GetComponent<UnityEngine.UI.Text>().text;

        [Fact]
        public void BoughtFishGoesIntoTheTankAndIsBackAfterARestart()
        {
            // Fish 1 costs 5, so 100 leaves 95. An empty tank 0 holds 5 fish, so one fish shows
            // "1/5".
            OpenAquarium(100, 0, 1);
            BuyAndPut(1);

            Assert.Equal(95, Global.money);
            Assert.Single(Object.FindObjectsOfType<AquariumFish>());
            Assert.Equal("1/5", Text("AquariumManager/_managePopup/_fishCapacityText"));
            Assert.Equal("Blue Minnow", Text("AquariumManager/_shopPanel/_fishInfoPanel/_fishNameText"));

            Restart();
            Run("frames:60", "scene:Aquarium", "frames:3");
            Assert.Equal(95, DataManager.instance.saveData.money);
            Assert.Single(Object.FindObjectsOfType<AquariumFish>());
            Assert.Equal(0, UserAquariumData.Instance.allFishDatas.Single().tankID);

            Run("call:AquariumShopFishInfoPanel.OnFishOutClicked");
            Assert.Empty(Object.FindObjectsOfType<AquariumFish>());
            Assert.Equal(-1, UserAquariumData.Instance.allFishDatas.Single().tankID);
        }

        [Fact]
        public void ShopRefusesUncaughtFishTooLittleMoneyAndAFullTank()
        {
            OpenAquarium(40, 0, 3);
            SelectFish(2);
            Run("call:AquariumShopFishInfoPanel.OnFishBuyButtonClicked");
            Assert.Contains("[aquarium] Can't buy fish 2: not in the collection", Log);

            BuyAndPut(3);
            BuyAndPut(3);
            Assert.Contains("[aquarium] Can't put fish 3: the tank is full", Log);
            Assert.Equal(1, UserAquariumData.Instance.GetInFishcount(3));

            Run("call:AquariumShopFishInfoPanel.OnFishBuyButtonClicked");
            Assert.Contains("[aquarium] Can't buy fish 3: not enough money", Log);
            // Two fish 3 took 34 of the 40, so each costs 17. The 6 left can't pay for a third.
            Assert.Equal(6, Global.money);
            Assert.Equal(2, UserAquariumData.Instance.GetBoughtFishcount(3));
        }

        [Fact]
        public void GatheredExpIsCollectedOnceIntoTheLevelAndTanksAreBrowsed()
        {
            OpenAquarium(100, 0, 1);
            Run("call:AquariumManagePopup.OnGetExpClicked");
            Assert.Contains("[aquarium] Nothing to collect in tank 0", Log);

            BuyAndPut(1);
            // 10 hours give 20 EXP, so fish 1 gathers 2 EXP an hour.
            AgeFishInTank(10);
            Run("call:AquariumManagePopup.OnGetExpClicked", "frames:30");
            Assert.Contains("[aquarium] Collected 20 EXP, level 1", Log);
            Assert.Equal("20/100", Text("AquariumManager/_managePopup/_expGauge/_expText"));

            Run("call:AquariumManagePopup.OnGetExpClicked");
            // One "Nothing to collect" line is from the empty tank before, one from this second
            // collect.
            Assert.Equal(2, Log.Count(l => l.StartsWith("[aquarium] Nothing to collect")));

            // 20 hours after the tutorial: the gathered EXP is collected once.
            UserAquariumData.Instance.SetToFinishedTutorial();
            AgeFishInTank(20);
            // Both the fish's tank time and the last collect time move back 20 hours. At 2 an hour
            // this gives the 40 below.
            UserAquariumData.Instance.GetExpData(0).lastGetExpTime = UserAquariumData.Instance.GetExpData(0).lastGetExpTime.AddHours(-20);
            Run("scene:Aquarium", "frames:3", "call:AquariumManagePopup.OnGetExpClicked", "call:AquariumManagePopup.OnGetExpClicked");
            Assert.Contains("[aquarium] Collected 40 EXP, level 1", Log);
            Assert.Equal(3, Log.Count(l => l.StartsWith("[aquarium] Nothing to collect")));

            // Tank 1 and its EXP data are added directly. The scene reload is needed for the
            // manage popup to show it.
            UserAquariumData.Instance.tankIndexes.Add(1);
            UserAquariumData.Instance.boostDataDict[1] = new UserTankExpData { tankID = 1, lastGetExpTime = DateTime.UtcNow };
            Run("scene:Aquarium", "frames:3", "call:AquariumManagePopup.OnRightButtonClicked");
            Assert.Equal(1, AquariumManager.Instance.CurrentWatertankIndex);
            Assert.Equal("0/5", Text("AquariumManager/_managePopup/_fishCapacityText"));
            Run("call:AquariumManagePopup.OnLeftButtonClicked");
            Assert.Equal(0, AquariumManager.Instance.CurrentWatertankIndex);

            Restart();
            Run("frames:60", "scene:Aquarium", "frames:3");
            // 20 + 40 collected EXP survive the restart.
            Assert.Equal(60, UserAquariumData.Instance.Exp);
        }

        [Fact]
        public void SkippingTheWaitCostsGearAndAnAdGivesItsExpOnce()
        {
            OpenAquarium(100, 3, 1);
            BuyAndPut(1);

            Run("call:AquariumManagePopup.OnSkipTimeButtonClicked");
            // Skipping costs 2 gear, so 3 leaves 1. The second skip is refused with 1 gear and the
            // price in the message.
            Assert.Equal("2", Text("AquariumManager/_getExpPopup/_priceText"));
            Run("call:AquariumGetExpPopup.OnConfirmButtonClicked");
            Assert.Equal(1, Global.gear);
            Assert.Equal(2, UserAquariumData.Instance.GetExpData(0).GetCurrentExp(DateTime.UtcNow));

            Run("call:AquariumManagePopup.OnSkipTimeButtonClicked", "call:AquariumGetExpPopup.OnConfirmButtonClicked");
            Assert.Contains("[aquarium] Not enough gear: 2", Log);
            Assert.Equal(1, Global.gear);

            Run("frames:2", "call:AquariumManager.ShowAdForExp", "frames:10");
            Assert.Equal(10, UserAquariumData.Instance.Exp);
            Assert.Single(Log, l => l.StartsWith("[aquarium] Ad bonus"));
        }

        [Fact]
        public void LevelUpShowsThePopupAndItsConfirmGivesTheRewardOnce()
        {
            OpenAquarium(100, 0, 1);
            BuyAndPut(1);
            // 50 hours at 2 an hour give 100 EXP and fill level 1's gauge of 100, which brings up
            // the level-up popup.
            AgeFishInTank(50);
            Run("call:AquariumManagePopup.OnGetExpClicked", "frames:5");

            var popup = Object.FindObjectOfType<AquariumLevelupPopup>();
            Assert.NotNull(popup);
            Assert.Equal(0, Global.gear);
            Run("call:AquariumLevelupPopup.OnConfirmClicked", "frames:5");

            Assert.True(popup == null);
            Assert.Equal(2, Global.gear);
            Assert.Equal(2, UserAquariumData.Instance.rewardedLevel);
            // Asking again for level 2's reward pays nothing, since rewardedLevel is already 2.
            AquariumUserLevelChecker.GiveUserLevelReward(2, UserAquariumData.Instance, DateTime.UtcNow);
            Assert.Equal(2, Global.gear);

            Restart();
            Run("frames:60", "scene:Aquarium", "frames:5");
            Assert.Null(Object.FindObjectOfType<AquariumLevelupPopup>());
            Assert.Equal(2, UserAquariumData.Instance.rewardedLevel);

            // At the top level the aquarium opens whole: deco list, fish, reward, full gauge.
            UserAquariumData.Instance.Exp = 2000;
            Run("scene:Aquarium", "frames:3", "call:AquariumManager.OnShopTabClicked:1");
            Assert.DoesNotContain(Log, l => l.Contains("Exception"));
            Assert.Equal(3, Object.FindObjectsOfType<AquariumShopCell>().Count(c => c.gameObject.activeInHierarchy));
            Assert.Single(Object.FindObjectsOfType<AquariumFish>());
            Assert.NotNull(Object.FindObjectOfType<AquariumLevelupPopup>());
            Assert.Equal("5", Text("AquariumManager/_managePopup/_expGauge/_levelText"));
        }
    }
}
