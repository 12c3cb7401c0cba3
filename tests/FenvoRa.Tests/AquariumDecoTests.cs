using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace FenvoRa.Tests
{
    public class AquariumDecoTests : GameFixture, System.IDisposable
    {
        // A new process starts without this test's coins, gear and aquarium.
        void System.IDisposable.Dispose()
        {
            Global.money = 0;
            Global.gear = 0;
            UserAquariumData.Instance = null;
            Dispose();
        }

        void OpenAquarium(int money, int gear)
        {
            // Money and gear are set after the first 60 frames and before the aquarium scene
            // loads, so the scene opens with them.
            Run("frames:60");
            Global.money = money;
            Global.gear = gear;
            Run("scene:Aquarium", "frames:3");
        }

        void ClickTab(int index)
        {
            // Tab positions are indexes into the panel's private _buttons array: 0 fish, 1
            // decorations, 2 backgrounds. If that field is renamed, GetField gives null and this
            // throws.
            AquariumShopTabButtons[] tabs = (AquariumShopTabButtons[])typeof(AquariumShopTabPanel).GetField("_buttons", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Object.FindObjectOfType<AquariumShopTabPanel>());
            tabs[index].GetComponent<Button>().onClick.Invoke();
        }

        void SelectDeco(int decoId)
        {
            // A deco's cell is found by its sibling index among the shown cells, so deco N is
            // child N-1. If no shown cell matches, First throws.
            Object.FindObjectsOfType<AquariumShopCell>().First(c => c.gameObject.activeInHierarchy && c.transform.GetSiblingIndex() == decoId - 1).OnClick();
        }

        void BuyDeco(int decoId, bool put)
        {
            SelectDeco(decoId);
            Run("call:AquariumShopDecoInfoPanel.OnDecoBuyButtonClicked");
            if (put) Run("call:AquariumShopDecoInfoPanel.OnDecoPutButtonClicked");
        }

        static int ShownCells() => Object.FindObjectsOfType<AquariumShopCell>().Count(c => c.gameObject.activeInHierarchy);

        static UserAquariumData User => UserAquariumData.Instance;

        [Fact]
        public void DecorationsAreBoughtPlacedMovedAndRemovedAndStayAfterAReload()
        {
            // Deco 3 is the one that needs gear, so with gear 0 it is refused. The 350 coins pay
            // for decos 1, 2 and 2 and leave 50, so those three cost 300 together.
            OpenAquarium(350, 0);
            ClickTab(1);
            BuyDeco(1, true);
            BuyDeco(2, true);
            BuyDeco(2, true);
            BuyDeco(3, false);
            Assert.Equal(50, Global.money);
            Assert.Contains("[aquarium] Can't buy deco 3: not enough gear", Log);
            // Room: background 5 + decorations 1 + 2 + 2.
            Assert.Equal(10, AquariumManager.FishMax);
            Assert.Equal(3, Object.FindObjectsOfType<AquariumDeco>().Length);

            // Dragged far away, it stays inside the tank.
            AquariumDeco deco = Object.FindObjectsOfType<AquariumDeco>().First(d => d.GetData().decoId == 1);
            // The drag offset of 100000 is far outside any tank. The saved position must still
            // land in (0, max] on both axes.
            deco.OnDown(new Vector2(0f, 0f));
            deco.OnHold(new Vector2(100000f, 100000f));
            deco.OnUp();
            Run("call:AquariumManager.OnMoveDecoToForward");
            Bounds tank = AquariumManager.Instance.BoundData;
            // This saved position is checked again after the reload, to 3 decimals, against the
            // rebuilt deco's localPosition.
            Vector3 moved = User.allDecoDatas.Single(d => d.decoID == 1).position;
            Assert.True(moved.x > 0f && moved.x <= tank.max.x && moved.y > 0f && moved.y <= tank.max.y, moved.ToString());
            Assert.True(User.allDecoDatas.Single(d => d.decoID == 1).onForward);

            SelectDeco(2);
            Run("call:AquariumShopDecoInfoPanel.OnDecoOutClicked");
            Assert.Contains("[aquarium] Took deco 2 out of tank 0", Log);
            // Two decorations left: taking one more out is refused.
            Run("call:AquariumShopDecoInfoPanel.OnDecoOutClicked");
            Assert.Equal(2, User.GetTankDecoDatas(0).Count);

            // Money is not set again after the restart, so the 50 must come from the save.
            Restart();
            Run("frames:60", "scene:Aquarium", "frames:3");
            Assert.Equal(50, DataManager.instance.saveData.money);
            Assert.Equal(2, Object.FindObjectsOfType<AquariumDeco>().Length);
            AquariumDeco back = Object.FindObjectsOfType<AquariumDeco>().First(d => d.GetData().decoId == 1);
            Assert.Equal(moved.x, back.transform.localPosition.x, 3);
            Assert.True(back.GetData().onForward);
        }

        [Fact]
        public void BackgroundIsBoughtWithEnoughMoneyAndSetOnTheTank()
        {
            OpenAquarium(400, 0);
            ClickTab(2);
            // Cell 1 is background 2. Setting it before buying, and buying it with 400, are both
            // refused.
            Run("call:AquariumShopBgScroll.OnClickCell:1", "call:AquariumShopBgInfoPanel.OnBgSetButtonClicked", "call:AquariumShopBgInfoPanel.OnBgBuyButtonClicked");
            Assert.Contains("[aquarium] Can't set background 2: not bought", Log);
            Assert.Contains("[aquarium] Can't buy background 2: not enough money", Log);

            Global.money = 600;
            Run("call:AquariumShopBgInfoPanel.OnBgBuyButtonClicked", "call:AquariumShopBgInfoPanel.OnBgSetButtonClicked", "call:AquariumShopBgInfoPanel.OnBgBuyButtonClicked");
            // Background 2 costs 500: 600 leaves 100. The third call is the refused second
            // purchase.
            Assert.Equal(100, Global.money);
            Assert.Contains("[aquarium] Can't buy background 2: already bought", Log);
            Assert.Equal(8, AquariumManager.FishMax);
            Assert.NotNull(GameObject.Find("bg_reef(Clone)"));

            Restart();
            Run("frames:60", "scene:Aquarium", "frames:3");
            Assert.Equal(2, User.GetBackgroundID(0));
            Assert.Equal(8, AquariumManager.FishMax);
        }

        [Fact]
        public void TabsAndFiltersNarrowTheShopListAndBack()
        {
            OpenAquarium(0, 0);
            ClickTab(1);
            // With no money, deco 1 is still bought, as the acquired-only filter below shows.
            BuyDeco(1, false);
            Assert.Equal(3, ShownCells());

            // The plants filter is found by its label text 732. Tapping it again clears it.
            AquariumShopFilterCell plants = Object.FindObjectsOfType<AquariumShopFilterCell>().First(c => c.Text == Global.GetText(732));
            plants.GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { 2 }, Object.FindObjectsOfType<AquariumShopCell>().Where(c => c.gameObject.activeInHierarchy).Select(c => c.transform.GetSiblingIndex() + 1));
            plants.GetComponent<Button>().onClick.Invoke();
            Assert.Equal(3, ShownCells());

            // Acquired only: the one bought rock.
            Run("call:AquariumFilterOnOffPanel.OnClick");
            Assert.Equal(1, ShownCells());
            Run("call:AquariumFilterOnOffPanel.OnClick");
            Assert.Equal(3, ShownCells());

            ClickTab(0);
            Assert.Equal(AquariumRawData.FishRawDatas.Count, ShownCells());
        }

        [Fact]
        public void TutorialRunsOnceAndFishTellTheirFeelings()
        {
            OpenAquarium(0, 0);
            Assert.Equal(Global.GetText(741), GameObject.Find("AquariumManager/_gullTalkBox/_text").GetComponent<Text>().text);
            Run("call:AquariumGullTalkBox.OnClickBgButton", "frames:2", "call:AquariumGullTalkBox.OnClickBgButton", "frames:40");
            Assert.Contains("[aquarium] Tutorial finished", Log);
            Assert.True(User.FinishedTutorial());

            // A fish in the tank answers a touch.
            using (var db = new JalvoNor.SQLite.Client()) db.Insert(new UserCatchFishList { fishId = 1 });
            Restart();
            Run("frames:60");
            // Fish 1 costs 5, so 10 is enough to buy it.
            Global.money = 10;
            Run("scene:Aquarium", "frames:3");
            // The tutorial starts once across both runs; the reopened aquarium doesn't start it
            // again.
            Assert.Single(Log, l => l.Contains("Active_AquariumTutorial {"));
            Object.FindObjectsOfType<AquariumShopCell>().First(c => c.gameObject.activeInHierarchy).OnClick();
            Run("call:AquariumShopFishInfoPanel.OnFishBuyButtonClicked", "call:AquariumShopFishInfoPanel.OnFishPutButtonClicked");
            AquariumFish fish = Object.FindObjectOfType<AquariumFish>();
            Run("call:AquariumFish.OnDown");
            Assert.Contains(Log, l => l.StartsWith("[aquarium] Fish 1: "));
            Assert.True(fish.TalkBox.gameObject.activeSelf);
        }
    }
}
