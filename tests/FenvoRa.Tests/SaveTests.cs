using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    public class SaveTests : GameFixture
    {
        public SaveTests() { Run("frames:150"); }

        // A new run with the statics a new process has.
        void RestartFresh()
        {
            Restart();
            Global.day = 0;
            Global.money = 0;
            Global.gear = 0;
            Global.mailIndexList = new List<int>();
            Global.currentWeekCoinToGearChangeCount = 0;
            Global.nyantopiaPlayCount = 0;
            Global.currentShipId = 0;
            Global.currentHarpoonId = 0;
            Global.airTankLevel = 0;
            Run("frames:150");
        }

        [Fact]
        public void ADiveEndsTheDay_TheNextStartShowsItWithItsLetter()
        {
            int day = Global.day;
            Run("scene:Ingame", "frames:30", "call:UIManager_Ingame.OnClick_Pause", "call:UIManager_Ingame.OnClick_Result");

            Assert.Equal(day + 1, Global.day);
            Assert.Contains(Mailbox.letterDay2_ship0_1, Global.mailIndexList);
            RestartFresh();
            Assert.Equal(day + 1, Global.day);
            Assert.Equal(day + 1, DataManager.instance.saveData.day);
            Assert.Contains(Mailbox.letterDay2_ship0_1, Global.mailIndexList);
            Run("scene:Home");
            Assert.Contains("[ui] UIManager_Home/calendarText: DAY " + (day + 1), Log);
        }

        [Fact]
        public void AStartBringsBackTheServerSaveAndWhatTheStoreKeeps()
        {
            RestartFresh(); // not the statics an earlier test left
            DBManager.SetMoney(20000);
            Global.money = 20000;
            Run("scene:Store");
            foreach (string click in new[] { "OnClick_Ship", "OnClick_ShipImage", "OnClick_ShipImage", "OnClick_Airtank", "OnClick_UpgradeAirtank", "OnClick_UpgradeAirtank", "SetHarpoonUpgradeButton:1", "Refresh_HarpoonPanel:1", "OnClick_EquipHarpoon" })
                Run("call:UIManager_Store." + click);
            Run("scene:Home", "call:UIManager_Home.OnClick_ShowTraderPanel", "call:TraderPanel.OnClick_TradeCTG");
            Run("call:HomeDebugPanel.OnClickOpenNyantopiaStage", "call:Global.NextDay");
            int money = Global.money;
            DBManager.SetMoney(1);

            for (int start = 0; start < 2; start++)
            {
                // The second start comes after the first one's own save.
                RestartFresh();
                Assert.Equal(1, Global.currentShipId);
                Assert.True(AreaOpenManager.StageOpened(1));
                Assert.True(AreaOpenManager.StageOpened(StageManager.NYANTLANTIS_ID));
                Assert.Equal(1, Global.currentHarpoonId);
                Assert.Equal(2, Global.airTankLevel);
                Assert.Equal(100, Global.gear);
                Assert.Equal(1, Global.currentWeekCoinToGearChangeCount);
                Assert.NotEmpty(Global.mailIndexList);
                Assert.Equal(money, Global.money);
                Assert.Equal(money, DBManager.GetMoney());
                Run("call:Global.SaveServerData:All,true");
            }
        }

        [Fact]
        public void LocalSaveKeepsTheUserDataAcrossRuns_TheStartRecopiesOnlyTheReadOnlyTables()
        {
            // The first start puts every costume of each kind in its save dictionary.
            SaveData save = DataManager.instance.saveData;
            Assert.Equal(DataManager.instance.dicCapCostumeInfo.Keys, save.capCostumeDic.Keys);
            Assert.Equal(DataManager.instance.dicSuitCostumeInfo.Keys, save.suitCostumeDic.Keys);
            Assert.Equal(DataManager.instance.dicFinCostumeInfo.Keys, save.finCostumeDic.Keys);
            Assert.Equal(DataManager.instance.dicGloveCostumeInfo.Keys, save.gloveCostumeDic.Keys);
            DataManager.instance.saveData.money = 500;
            DataManager.instance.saveData.day = 4;
            Run("call:DBManager.SaveData");
            using (var db = new JalvoNor.SQLite.Client())
                db.UpdateValue("FishInfoTable", new[] { "hp" }, new object[] { 9999 }, "hp > 0");

            Restart();
            Run("frames:5");

            Assert.Equal(500, DataManager.instance.saveData.money);
            Assert.Equal(4, DataManager.instance.saveData.day);
            Assert.Equal(500, DBManager.GetMoney());
            using (var db = new JalvoNor.SQLite.Client())
                Assert.Null(db.Statement.GetValue("FishInfoTable", new[] { "hp" }, "hp = 9999"));
        }

        [Fact]
        public void NewDayLettersDependOnTheDayAndTheShip()
        {
            Global.mailIndexList.Clear();
            Global.day = 2;
            Global.currentShipId = 3;
            Global.NextDay();
            Assert.Equal(new[] { Mailbox.letterDay3_ship3_1, Mailbox.letterDay3_ship3_2 }, Global.mailIndexList);

            Global.NextDay();
            Assert.Equal(2, Global.mailIndexList.Count);
            Assert.Equal(4, DBManager.GetCurrentDay());
        }

        [Fact]
        public void SaveTableIsReplacedOnlyWhenForced()
        {
            DataManager.instance.saveData.money = 300;
            DBManager.SaveData();
            string copy = DBManager.GetJsonWithSaveTable();
            DBManager.SetMoney(7);

            DBManager.SetSaveTableWithJson(copy);
            Assert.Equal(7, DBManager.GetMoney());
            DBManager.SetSaveTableWithJson(copy, true);
            Assert.Equal(300, DBManager.GetMoney());
        }
    }
}
