using System.Collections;
using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    public class SaveTests : GameFixture
    {
        public SaveTests() { Game.Run("frames:150"); }

        [Fact]
        public void J73_NextDayAdvancesTheSavedDayAndSendsItsMail()
        {
            int day = Global.day;

            Game.Run("call:Global.NextDay");

            Assert.Equal(day + 1, Global.day);
            Assert.NotEmpty(Global.mailIndexList);
            Restart();
            Game.Run("frames:5");
            Assert.Equal(day + 1, DataManager.instance.saveData.day);
            Assert.Equal(day + 1, Global.day);
        }

        [Fact]
        public void J72_ServerSaveComesBackOnTheNextRun()
        {
            Global.day = 9;
            Global.money = 1234;
            Game.Run("call:Global.SaveServerData:All,true");

            Restart();
            Game.Run("frames:5");
            Global.day = 0;
            Global.money = 0;
            ServerState answer = null;
            Global.LoadServerData(result => answer = result);
            Game.Run("frames:2");

            Assert.NotNull(answer);
            Assert.Equal(9, Global.day);
            Assert.Equal(1234, Global.money);
        }

        [Fact]
        public void J72_LocalSaveKeepsTheUserDataAcrossRuns()
        {
            DataManager.instance.saveData.money = 500;
            DataManager.instance.saveData.day = 4;
            Game.Run("call:DBManager.SaveData");

            Restart();
            Game.Run("frames:5");

            Assert.Equal(500, DataManager.instance.saveData.money);
            Assert.Equal(4, DataManager.instance.saveData.day);
        }

        [Fact]
        public void J72_SyncReplacesTheLocalSaveWithTheServerCopy()
        {
            DataManager.instance.saveData.money = 300;
            DBManager.SaveData();
            APIConnecter.SaveServerSave();
            DataManager.instance.saveData.money = 7;
            DBManager.SaveData();

            var host = new GameObject("sync").AddComponent<HostBehaviour>();
            host.StartCoroutine(DBManager.SynchronizationCoroutine());
            for (int i = 0; i < 100 && DataManager.instance.saveData.money != 300; i++)
                Game.Run("frames:1");

            Assert.Equal(300, DataManager.instance.saveData.money);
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
        public void StartRecopiesReadOnlyTablesAndKeepsTheSaveTables()
        {
            DBManager.SetMoney(77);
            using (var db = new JalvoNor.SQLite.Client())
                db.UpdateValue("FishInfoTable", new[] { "hp" }, new object[] { 9999 }, "hp > 0");

            Restart();
            Game.Run("frames:5");

            Assert.Equal(77, DBManager.GetMoney());
            using (var db = new JalvoNor.SQLite.Client())
                Assert.Null(db.Statement.GetValue("FishInfoTable", new[] { "hp" }, "hp = 9999"));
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

        class HostBehaviour : MonoBehaviour { }
    }
}
