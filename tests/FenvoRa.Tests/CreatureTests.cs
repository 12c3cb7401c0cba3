using System.Linq;
using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    // Creatures in stage 1's waves: 1 jellyfish, 2 crawlers, 3 an electric eel and an egg.
    public class CreatureTests : GameFixture
    {
        void StartDive(int wave, E.ConsumableItem? item = null)
        {
            ContinueCount.count = 0;
            Run("frames:1");
            if (item != null)
                UserConsumableItem.SetItemCount(item.Value, 1);
            Run("frames:99", "scene:Ingame", "frames:30");
            for (int i = 1; i < wave; i++)
            {
                Run("call:UIManager_Ingame.OnClick_WaveSkip", "frames:2");
            }
        }

        // Drops the item on the creature.
        void UseItemOn(E.ConsumableItem type, Component target, float dx = 0f)
        {
            Object.FindObjectsOfType<UIButton_Item>().First(b => b.type == type).transform.position = target.transform.position + Vector3.right * dx;
            Run("tap:UIManager_Ingame/itemContainer/" + type, "frames:3");
        }

        void FireAt(Component target)
        {
            Object.FindObjectOfType<UIButton_HarpoonFire>().transform.position = target.transform.position;
            Run("tap:UIButton_HarpoonFire", "frames:90");
        }

        [Fact]
        public void JellyfishOfTheWaveGoesForTheBaitAndIsTakenByTheHarpoonIntoTheCatch()
        {
            StartDive(1, E.ConsumableItem.Bait);
            Run("frames:60");
            Jellyfish jellyfish = Object.FindObjectsOfType<Jellyfish>().First();
            Assert.InRange(Mathf.Abs(jellyfish.transform.position.x), 0.9f, 3.1f);
            Vector3 bait = jellyfish.transform.position + Vector3.right * 2f;
            UseItemOn(E.ConsumableItem.Bait, jellyfish, 2f);
            Run("frames:10");
            Assert.True(Vector2.Distance(jellyfish.transform.position, bait) < 0.2f);

            // The wave's plain fish leave the harpoon's way.
            foreach (Fish fish in Object.FindObjectsOfType<Fish>())
                fish.gameObject.SetActive(false);
            jellyfish.Stun(5f);
            FireAt(jellyfish);

            Assert.False(jellyfish.gameObject.activeSelf);
            Assert.Equal(new[] { 8 }, GameManager.catchFishList.Select(x => x.id));
            Assert.Equal("1", UIManager_Ingame.instance.fishCountText.text);

            // The other jellyfish turns to its second stage once its life loop (0.01 a step, a step a frame)
            // passes life_time x 2 / k_2 of the dive's "game_flow" constants, and not before.
            Jellyfish other = Object.FindObjectsOfType<Jellyfish>().Single();
            int stageTwo = Mathf.RoundToInt(other.info.life_time * 2f / ConstantContainer.GetValue("game_flow", "k_2") / 0.01f);
            for (int frame = 300; frame < stageTwo; frame += 100)
            {
                PlayerCharacter.instance.AddOxygen(100f);
                Run("frames:100");
            }
            Assert.NotEqual(E.FishState.two, other.state);
            Run("frames:300");
            Assert.Equal(E.FishState.two, other.state);
        }

        // The battery's stun takes it out of the wave's count; the harpoon never takes it.
        [Fact]
        public void CrawlerIsNotTakenByTheHarpoonAndTheBatteryTakesItOutOfTheWave()
        {
            StartDive(2, E.ConsumableItem.Battery);
            Crawler crawler = Object.FindObjectsOfType<Crawler>().First();
            crawler.myRigidbody.position = crawler.transform.position = new Vector3(2f, -2f);
            crawler.MakeTargetPos();
            FireAt(crawler);
            Assert.DoesNotContain(11, GameManager.catchFishList.Select(x => x.id));
            Assert.True(CatchableObjectManager.instance.activeIdList[crawler.objectNumber]);

            UseItemOn(E.ConsumableItem.Battery, crawler);
            Assert.False(CatchableObjectManager.instance.activeIdList[crawler.objectNumber]);
            Assert.False(crawler.TryCatchWithPower(1000f));
        }

        // Its attacks take it out and back again and again, within the water.
        [Fact]
        public void CrawlerAttacksOnATimerAndComesBackWithinTheWater()
        {
            StartDive(2);
            Crawler crawler = Object.FindObjectsOfType<Crawler>().First();
            Rect water = MapManager.Instance.area;
            int attacks = 0;
            for (int frame = 0; frame < 600; frame++)
            {
                E.FishState before = crawler.state;
                Run("frames:1");
                if (crawler.state == E.FishState.Targeting && before != E.FishState.Targeting)
                    attacks++;
                Assert.InRange(crawler.transform.position.x, water.xMin - 1f, water.xMax + 1f);
                Assert.InRange(crawler.transform.position.y, water.yMin - 1f, water.yMax + 1f);
            }
            Assert.True(attacks >= 2);
        }

        [Fact]
        public void ElectricEelShocksTheDiverUntilStunnedAndTakenAndTheEggHatchesAnOctopus()
        {
            StartDive(3);
            Run("call:UIManager_Ingame.OnClick_AddItem", "frames:270");
            Assert.Contains(Log, x => x == "electric eel shock: air -2%");
            Assert.Contains(Log, x => x == "eul squid egg hatched: octopus 45");
            Assert.NotNull(Object.FindObjectOfType<Octopus>());
            Assert.Null(Object.FindObjectOfType<EulSquid>());

            // Bait in its trigger's area holds it where the bait is.
            ElectircEel eel = Object.FindObjectOfType<ElectircEel>();
            UseItemOn(E.ConsumableItem.Bait, eel, 0.3f);
            Vector3 bait = eel.transform.position + Vector3.right * 0.3f;
            Run("frames:30");
            Assert.True(Vector2.Distance(eel.transform.position, bait) < 0.2f);
            foreach (Fish fish in Object.FindObjectsOfType<Fish>())
                fish.gameObject.SetActive(false);
            UseItemOn(E.ConsumableItem.Battery, eel);
            FireAt(eel);
            Assert.Equal(new[] { 223 }, GameManager.catchFishList.Select(x => x.id));
            int shocks = Log.Count(x => x == "electric eel shock: air -2%");
            Run("frames:60");
            Assert.Equal(shocks, Log.Count(x => x == "electric eel shock: air -2%"));
        }

        // What each creature's TryCatchWithPower takes.
        [Fact]
        public void CreaturesAreTakenAsTheirClassesSay()
        {
            StartDive(1);
            CatchableObject Make(int id) => FishFactory.Instance.MakeCreature(DataManager.instance.allFishDatas[0][id], Vector2.zero);

            // The octopus (70) holds on to a weaker harpoon; tangled, half takes it.
            var octopus = (Octopus)Make(45);
            Assert.False(octopus.TryCatchWithPower(69f));
            Assert.Contains(Log, x => x == "octopus entangled: 45");
            Assert.False(octopus.TryCatchWithPower(34f));
            Assert.True(octopus.TryCatchWithPower(35f));

            // A jellyfish at exactly its hardness is taken, below it not.
            Jellyfish jellyfish = Object.FindObjectsOfType<Jellyfish>().First();
            Assert.False(jellyfish.TryCatchWithPower(jellyfish.info.fishHardness - 1f));
            Assert.True(jellyfish.TryCatchWithPower(jellyfish.info.fishHardness));

            // The eel is taken by any power only while stunned.
            var eel = (ElectircEel)Make(223);
            Assert.False(eel.TryCatchWithPower(1000f));
            eel.Stun(1f);
            Assert.True(eel.TryCatchWithPower(1f));

            // An egg goes with any harpoon.
            Assert.True(Make(221).TryCatchWithPower(1f));
        }
    }
}
