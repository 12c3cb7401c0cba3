using System.Linq;
using JalvoNor.SQLite;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace FenvoRa.Tests
{
    public class StageSelectTests : GameFixture, System.IDisposable
    {
        public StageSelectTests() { Run("frames:150"); }

        // The progress set lives in statics: reset for the next test.
        void System.IDisposable.Dispose()
        {
            Global.currentShipId = Global.currentStageId = Global.nyantopiaPlayCount = 0;
            Global.isOpenShipPanel = WaveManager.DeepSea = false;
            Dispose();
        }

        UIManager_StageSelect Ui { get { return Object.FindObjectOfType<UIManager_StageSelect>(); } }

        void Open(int ships = 0)
        {
            Global.currentShipId = ships;
            FinishTutorial();
            Run("scene:StageSelect", "frames:60");
            // The map takes input once its openings have played.
            for (int i = 0; i < 60 && Ui.blockPanel.activeSelf && !Ui.shipPanel.activeSelf; i++) Run("frames:5");
        }

        static void Catch(params int[] fishIds)
        {
            using (var db = new Client())
                foreach (int id in fishIds) db.Insert(new UserCatchFishList { fishId = id });
        }

        [Fact]
        public void PickAnOpenIslandAndDive()
        {
            Open(ships: 1);
            Run("call:UIManager_StageSelect.OnClick_Stage:1", "frames:20");
            Assert.Equal("Kelp Forest", Ui.stageNameText.text);
            Assert.True(Ui.snapshotPanel.activeSelf);

            Run("call:UIManager_StageSelect.OnClick_Start", "frames:30");

            Assert.Contains("[scene] Ingame", Log);
            Assert.Equal(1, DataManager.instance.userData.stage);
            Assert.Equal(1, Global.currentStageId);
            Assert.False(WaveManager.DeepSea);
        }

        [Fact]
        public void LockedIslandAndLockedDeepSeaAreRefused_ACompletedIslandOpensItsDeepSea()
        {
            Open();
            Run("call:UIManager_StageSelect.OnClick_Stage:2");
            Assert.Contains("[ui] UIManager_StageSelect/systemMessage/smText: This island is still locked.", Log);
            Assert.False(Ui.snapshotPanel.activeSelf);

            Run("call:UIManager_StageSelect.OnClick_Stage:0", "frames:20");
            Assert.True(Ui.deepseaLockObj.activeSelf);
            Run("call:UIManager_StageSelect.OnClick_DeepSea", "frames:30");
            Assert.Contains("[ui] UIManager_StageSelect/systemMessage/smText: The deep sea is still locked.", Log);
            Assert.DoesNotContain("[scene] Ingame", Log);

            Catch(1, 4, 2, 7, 3, 10);
            Run("call:UIManager_StageSelect.OnClick_DeepSea", "frames:30");
            Assert.Contains("[scene] Ingame", Log);
            Assert.True(WaveManager.DeepSea);
            Assert.Equal(0, DataManager.instance.userData.stage);
        }

        [Fact]
        public void WavesShowTheirFishAndTheCaughtOnes()
        {
            Catch(4);
            Open();
            Run("call:UIManager_StageSelect.OnClick_Stage:0", "frames:20", "call:UIManager_StageSelect.ShowWaveInfoPanel:false", "frames:30");

            var cells = Object.FindObjectsOfType<CellWaveInfo>().Where(c => c.gameObject.activeSelf).ToList();
            Assert.Equal(3, cells.Count);
            var first = cells.Single(c => c.IsActivated);
            var fishes = first.GetComponentsInChildren<WaveInfoFish>().Select(f => f.GetComponentInChildren<Image>()).ToList();
            Assert.Equal(new[] { Color.black, Color.white }, fishes.Select(i => i.color).ToArray());
            Assert.Contains("[ui] CellWaveInfo/_waveText: 1", Log);
            // The stage's background stays in its container.
            var panel = Object.FindObjectOfType<WaveInfoPanel>();
            var container = (Transform)typeof(WaveInfoPanel).GetField("_backgroundContainerTransform", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel);
            Assert.Equal(1, container.childCount);
            Assert.Contains("_stageBackground", container.GetChild(0).name);

            Run("call:WaveInfoPanel.OnClickIndexButton:true", "frames:40");
            Assert.True(WaveManager.DeepSea);
            Assert.True(Object.FindObjectOfType<WaveInfoPanel>().transform.Find("_bodyRootObject").gameObject.activeSelf);
            Assert.DoesNotContain(Object.FindObjectsOfType<CellWaveInfo>(), c => c.gameObject.activeSelf && c.IsActivated);
        }

        [Fact]
        public void ConsumableBoughtForTheDive_TooLittleMoneyRefused()
        {
            Open();
            Global.money = 100;
            int price = int.Parse(Ui.itemPriceTexts[0].text);
            Run("call:UIManager_StageSelect.OnClick_ConsumableItem:0");

            Assert.Equal(100 - price, Global.money);
            Assert.Equal(100 - price, DBManager.GetMoney());
            Assert.Equal("1", Ui.baitCountText.text);
            Assert.True(PlayerData.selectedConsumableItem.Exist(E.ConsumableItem.Bait));

            Global.money = 0;
            Run("call:UIManager_StageSelect.OnClick_ConsumableItem:1");
            Assert.Equal("0", Ui.netCountText.text);
            Assert.Contains("[ui] UIManager_StageSelect/systemMessage/smText: Not enough money.", Log);
        }

        [Fact]
        public void ShipPromptOnceTheLastIslandIsCollected_BuyGoesToTheStoreShip()
        {
            Catch(1, 4, 2, 7, 3, 10);
            Open();
            Assert.True(Ui.shipPanel.activeSelf);
            Run("call:UIManager_StageSelect.OnClick_ShipTutorialOK", "frames:5");
            Assert.False(Ui.shipPanel.activeSelf);
            Assert.False(Ui.blockPanel.activeSelf);

            Open();
            Assert.False(Ui.shipPanel.activeSelf);

            PlayerPrefs.DeleteKey("ShipTutorialViewedShipId");
            Open();
            Run("call:UIManager_StageSelect.OnClick_ShipTutorialBuy", "frames:30");
            Assert.Contains("[scene] Store", Log);
            Assert.True(UIManager_Store.instance.shipPanel.activeSelf);
            Assert.False(Global.isOpenShipPanel);
        }

        [Fact]
        public void AdGivesOneOfEachItemOnce()
        {
            Open();
            Run("frames:2", "tap:StageSelectAdButton", "frames:60");
            Assert.Equal("1", Ui.baitCountText.text);
            Assert.Equal("1", Ui.netCountText.text);
            Assert.Equal("1", Ui.batteryCountText.text);

            // The day's ads used up: the button stays off.
            for (int i = 1; i < AdConstants.GetMaxWatchCount(E.AdPlace.ShopBonusItem); i++) AdWatchTimeContainer.OnAdWatched(E.AdPlace.ShopBonusItem);
            Open();
            Assert.False(Object.FindObjectOfType<StageSelectAdButton>().GetComponent<Button>().interactable);
            Run("tap:StageSelectAdButton", "frames:60");
            Assert.Equal("1", Ui.baitCountText.text);
        }

        [Fact]
        public void OpenedAreasShowTheirUnlockOnceAndKeepIt()
        {
            Global.nyantopiaPlayCount = 7;
            Open(ships: 1);
            Run("frames:200");
            Assert.Contains("area open: Kelp Forest", Log);
            Assert.Contains("area open: Nyantlantis", Log);
            Assert.False(Ui.stageButtonList[1].lockIconGameobject.activeSelf);
            Assert.Equal(1, AreaOpenManager.GetLastOpenAnimationViewedAreaId());
            Assert.Equal(7, AreaOpenManager.GetLastNyatlantisOpenAnimationViewedId());

            Log.Clear();
            Open(ships: 1);
            Run("frames:100");
            Assert.DoesNotContain(Log, l => l.StartsWith("area open"));
            Assert.False(Ui.stageButtonList[1].lockIconGameobject.activeSelf);
            Assert.True(Ui.stageButtonList[2].lockIconGameobject.activeSelf);
        }
    }
}
