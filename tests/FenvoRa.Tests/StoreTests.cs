using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace FenvoRa.Tests
{
    // The Store scene's jobs, through the saved money.
    public class StoreTests : GameFixture
    {
        /// <summary>
        /// Sets both the saved money and Global.money, since the tests assert on both. The three
        /// frames before the scene switch and the two after let the store finish its setup before
        /// the first click.
        /// </summary>
        void OpenStore(int money)
        {
            DBManager.SetMoney(money);
            Global.money = money;
            Run("frames:3", "scene:Store", "frames:2");
        }

        /// <summary>
        /// Twenty frames by default let a menu finish opening. Calls that only refresh a panel or
        /// tap an item pass 1.
        /// </summary>
        void Click(string method, int frames = 20)
        {
            Run("call:UIManager_Store." + method, "frames:" + frames);
        }

        // 10 s of dive: the air left, and each fish kind's hardness.
        float Dive(Dictionary<int, float> hardness)
        {
            Run("scene:Ingame", "frames:300");
            foreach (Fish fish in Object.FindObjectsOfType<Fish>()) hardness[fish.info.id] = fish.info.hardnees;
            return Object.FindObjectOfType<Oxygen>().GetRemainingOxygen();
        }

        [Fact]
        public void AirtankUpgradePaysItsPriceAndSavesTheLevel_TooLittleMoneyOrTheTopBuyNothing()
        {
            var before = new Dictionary<int, float>();
            Run("frames:100");
            // The first dive runs at airtank level 0 and is the baseline for the comparison after
            // the upgrade.
            float air = Dive(before);
            // 499 is one short of the 500 price, so nothing is charged and the level stays 0.
            OpenStore(499);
            Click("OnClick_UpgradeAirtank");
            Assert.Equal(0, DBManager.GetAirtankLevel());
            Assert.Equal(499, DBManager.GetMoney());

            OpenStore(20000);
            Click("OnClick_Airtank");
            Click("OnClick_UpgradeAirtank");

            // 20000 - 500 = 19500. The money label groups with a dot and the next price with a
            // comma.
            Assert.Equal(19500, DBManager.GetMoney());
            Assert.Equal(1, DBManager.GetAirtankLevel());
            Assert.Equal("19.500", UIManager_Store.instance.money.text.text);
            Assert.Equal("1,500", UIManager_Store.instance.airtankUpgradeBtn.priceText.text);

            // The bigger tank lowers the dive's air use and its fish's hardness.
            var after = new Dictionary<int, float>();
            Assert.True(Dive(after) > air);
            Assert.NotEmpty(after);
            // Every fish id from the second dive must also appear in the first, or the
            // before[h.Key] lookup throws.
            Assert.All(after, h => Assert.True(h.Value < before[h.Key]));

            // The top level buys nothing.
            DBManager.SetAirtankLevel(2);
            OpenStore(20000);
            Click("OnClick_UpgradeAirtank");
            Assert.Equal(2, DBManager.GetAirtankLevel());
            Assert.Equal(20000, DBManager.GetMoney());
        }

        [Fact]
        public void HarpoonUpgradeIsPaidAndSavedUntilTheLastNeedLevel()
        {
            OpenStore(20000);
            Click("OnClick_Harpoon");
            Click("Refresh_HarpoonPanel:0", 1);
            Click("OnClick_UpgradeHarpoon");
            // 20000 - 300 = 19700. The level check after Restart shows the upgrade was saved, not
            // only held in memory.
            Assert.Equal(19700, DBManager.GetMoney());

            Restart();
            Assert.Equal(1, DataManager.instance.dicHarpoonInfo[0].level);

            // Grade 1 has five need levels (0-4): the top one buys nothing.
            var info = DataManager.instance.dicHarpoonInfo[0];
            // The entry is assigned back to the dictionary, which keeps this working if the info
            // is a struct.
            info.level = 4;
            DataManager.instance.dicHarpoonInfo[0] = info;
            OpenStore(20000);
            Click("OnClick_UpgradeHarpoon");
            Assert.Equal(20000, DBManager.GetMoney());
            Assert.Equal(4, DataManager.instance.dicHarpoonInfo[0].level);
        }

        [Fact]
        public void UnownedHarpoonIsBoughtThenOwnedOnesAreEquippedFree()
        {
            // The harpoon menu opens on the equipped harpoon, so its equip button buys nothing.
            OpenStore(20000);
            Click("OnClick_Harpoon");
            Click("OnClick_EquipHarpoon");
            Assert.Equal(0, PlayerPrefs.GetInt("Harpoon", 0));
            Assert.Equal(20000, DBManager.GetMoney());

            // 1999 is one short of the 2000 price of harpoon 1.
            OpenStore(1999);
            Click("SetHarpoonUpgradeButton:1", 1);
            Click("OnClick_EquipHarpoon");
            Assert.Equal(0, PlayerPrefs.GetInt("Harpoon", 0));
            Assert.Equal(1999, DBManager.GetMoney());

            OpenStore(20000);
            Click("SetHarpoonUpgradeButton:1", 1);
            Click("OnClick_EquipHarpoon");
            Assert.Equal(1, PlayerPrefs.GetInt("Harpoon", 0));
            // 20000 - 2000 = 18000. Equipping 0 and then 1 again must cost nothing, because both
            // are owned.
            Assert.Equal(18000, DBManager.GetMoney());

            Click("SetHarpoonUpgradeButton:0", 1);
            Click("OnClick_EquipHarpoon");
            Click("SetHarpoonUpgradeButton:1", 1);
            Click("OnClick_EquipHarpoon");
            Assert.Equal(1, Global.currentHarpoonId);
            Assert.Equal(18000, DBManager.GetMoney());

            // Every harpoon of the graph shows its name.
            foreach (UIButton_ScrollViewItem button in UIManager_Store.instance.harpoonGraph.buttons)
            {
                Click("Refresh_HarpoonPanel:" + button._id, 1);
                Assert.False(string.IsNullOrEmpty(UIManager_Store.instance.harpoonNameText.text), "harpoon " + button._id);
            }
        }

        [Fact]
        public void ConsumablesAreBoughtOneATapUpToTheMaximum()
        {
            OpenStore(1000);
            Click("OnClick_Wormbox");
            Click("OnClick_ConsumableItemBait", 1);
            Click("OnClick_BatteryImage", 1);
            Click("OnClick_ConsumableItemNet", 1);
            Assert.Equal(1, UserConsumableItem.GetItemCount(E.ConsumableItem.Bait));
            Assert.Equal(1, UserConsumableItem.GetItemCount(E.ConsumableItem.Battery));
            Assert.Equal(1, UserConsumableItem.GetItemCount(E.ConsumableItem.Net));
            // 1000 - 50 - 60 - 80 = 810 for one bait, one battery and one net.
            Assert.Equal(1000 - 50 - 60 - 80, DBManager.GetMoney());

            UserConsumableItem.SetItemCount(E.ConsumableItem.Bait, UserConsumableItem.MAX_ITEM_COUNT);
            // At MAX_ITEM_COUNT neither bait button charges, so the money stays at 810.
            Click("OnClick_ConsumableItemBait", 1);
            Click("OnClick_BaitImage", 1);
            Assert.Equal(UserConsumableItem.MAX_ITEM_COUNT, PlayerPrefs.GetInt("ConsumableItem_Bait"));
            Assert.Equal(810, DBManager.GetMoney());

            OpenStore(10);
            Click("OnClick_ConsumableItemNet", 1);
            // The net count is still the 1 bought above, because 10 coins are too few for another.
            // The toast text is the store's shortage message.
            Assert.Equal(1, UserConsumableItem.GetItemCount(E.ConsumableItem.Net));
            Assert.Equal("코인이 부족합니다", UIManager.instance.toastText.text);
        }

        [Fact]
        public void WormBoxAdPaysCoinsOnceAWatchUpToTheDailyLimit()
        {
            OpenStore(0);
            Run("frames:2");
            Click("OnClick_Wormbox");
            // Each watch pays 200. The count saved after one watch is 1.
            Click("OnClick_WormBoxImage", 10);
            Assert.Equal(200, DBManager.GetMoney());
            Assert.Equal(1, PlayerPrefs.GetInt("WormBoxAd_Count"));

            Click("OnClick_WormBoxImage", 10);
            Click("OnClick_WormBoxImage", 10);
            // The log is cleared so the check below covers only the fourth tap. Four taps pay 600,
            // so the daily limit is three watches.
            Log.Clear();
            Click("OnClick_WormBoxImage", 10);
            Assert.Equal(600, DBManager.GetMoney());
            Assert.DoesNotContain(Log, line => line.StartsWith("[max] rewarded ad"));
        }

        [Fact]
        public void ShipIsBoughtThenUpgradedAndRefusedWithoutMoney()
        {
            OpenStore(500);
            Click("OnClick_Ship");
            // 500 buys no ship, so "Ship" stays at its -1 default.
            Click("OnClick_ShipImage", 1);
            Assert.Equal(-1, PlayerPrefs.GetInt("Ship", -1));
            Assert.Equal(500, DBManager.GetMoney());

            // Each level pays its price; the ship effect pays back 200.
            OpenStore(20000);
            Click("OnClick_ShipImage", 1);
            Assert.Equal(0, PlayerPrefs.GetInt("Ship", -1));
            // Each ship level lowers the money by 800: 20000, then 19200, then 18400.
            Assert.Equal(19200, DBManager.GetMoney());
            Click("OnClick_ShipImage", 1);
            Assert.Equal(1, PlayerPrefs.GetInt("Ship", -1));
            Assert.Equal(18400, DBManager.GetMoney());

            // The upgrade button pays back 200 once, and nothing when the money is too little.
            Click("OnClick_UpgradeShip", 30);
            Assert.Equal(2, PlayerPrefs.GetInt("Ship", -1));
            // 18400 - 15600 = 2800 for the upgrade to level 2. With only 500 the button changes
            // nothing.
            Assert.Equal(15600, DBManager.GetMoney());
            OpenStore(500);
            Click("OnClick_UpgradeShip", 30);
            Assert.Equal(2, PlayerPrefs.GetInt("Ship", -1));
            Assert.Equal(500, DBManager.GetMoney());
        }

        [Fact]
        public void BackClosesTheMenuThenLeavesForHomeWithTheMoneyKept()
        {
            OpenStore(20000);
            Click("OnClick_Airtank");
            Click("OnClick_UpgradeAirtank");
            // The first Back only closes the airtank menu and hides the back button. The second
            // one goes Home with the 19500 kept.
            Click("OnClick_Back", 30);
            Assert.Equal("Store", SceneManager.GetActiveScene().name);
            Assert.False(UIManager_Store.instance.backBtn.gameObject.activeSelf);

            Click("OnClick_Back", 5);
            Assert.Equal("Home", SceneManager.GetActiveScene().name);
            Assert.Equal(19500, Global.money);
            Assert.Equal(19500, DBManager.GetMoney());
        }
    }
}
