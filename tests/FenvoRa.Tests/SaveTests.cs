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

        class HostBehaviour : MonoBehaviour { }
    }
}
