using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace FenvoRa.Tests
{
    // The dive: the Ingame scene as the host builds it, started on the saved stage.
    public class IngameTests : GameFixture
    {
        /// <summary>
        /// Static continue count is zeroed so continues from an earlier dive in the same process
        /// don't count against this one.
        /// </summary>
        void StartDive(int harpoonId = 0)
        {
            ContinueCount.count = 0;
            Run("frames:100");
            // The harpoon is set after the startup frames and before the Ingame scene loads, so
            // the dive starts with it.
            Global.currentHarpoonId = harpoonId;
            Run("scene:Ingame", "frames:30");
        }

        // Holds a fish still and taps the fire button over it.
        Fish FireAt(Fish fish)
        {
            // Stunned for 5 seconds, the fish stays under the aim for the 90 frames the shot
            // takes.
            fish.Stun(5f);
            // The tap lands where the fire button sits, so moving the button aims the shot at the
            // fish.
            Object.FindObjectOfType<UIButton_HarpoonFire>().transform.position = fish.transform.position;
            Run("tap:UIButton_HarpoonFire", "frames:90");
            return fish;
        }

        float Air => Object.FindObjectOfType<Oxygen>().GetRemainingOxygen();

        [Fact]
        public void HarpoonCatchesTheFishItIsFiredAt()
        {
            StartDive();
            Fish fish = FireAt(Object.FindObjectsOfType<Fish>().First());

            Assert.Equal(new[] { fish.info.id }, GameManager.catchFishList.Select(x => x.id));
            // Gold is the price rounded to int; Mathf.RoundToInt rounds halves to even, so 12.5
            // gives 12.
            Assert.Equal(Mathf.RoundToInt(fish.info.price), PlayerCharacter.instance.statHandler.Gold);
            Assert.Equal("1", UIManager_Ingame.instance.fishCountText.text);
            DBManager.LoadCatchedFishInfos(out Dictionary<int, Fish.Info> collected);
            Assert.True(collected.ContainsKey(fish.info.id));
            // Once the catch is done, no harpoon object is left active.
            Assert.All(Object.FindObjectsOfType<Harpoon>(), h => Assert.False(h.gameObject.activeSelf));
        }

        [Fact]
        public void HarpoonMissesEmptyWaterAndGlancesOffTooHardAFish()
        {
            StartDive();
            Fish[] fishes = Object.FindObjectsOfType<Fish>();
            Fish hard = fishes[0];
            // Hardness 1000 makes the harpoon glance off; every other field is passed back from
            // the fish's own info.
            hard.Init(hard.info.id, hard.info.name, hard.info.filename, hard.info.fish_size, hard.info.length, 0f, 0f, 0f, hard.info.size_width, hard.info.size_height, 100f, _fishHardness: 1000f);
            // With the other fish off, the shot can meet only the hard one.
            foreach (Fish other in fishes.Skip(1))
                other.gameObject.SetActive(false);
            FireAt(hard);

            Assert.Empty(GameManager.catchFishList);
            Assert.True(hard.gameObject.activeSelf);
            Assert.Equal(E.FishState.Idle, hard.state);

            // With no fish left the shot hits nothing, yet it still counts in the season's
            // shootingCount.
            hard.gameObject.SetActive(false);
            int shots = GameLoader.CurrentSeason.shootingCount;
            Run("tap:UIButton_HarpoonFire", "frames:90");
            Assert.Equal(shots + 1, GameLoader.CurrentSeason.shootingCount);
            Assert.Empty(GameManager.catchFishList);
            Assert.All(Object.FindObjectsOfType<Harpoon>(), h => Assert.False(h.gameObject.activeSelf));
        }

        [Fact]
        public void GatlingKeepsFiringWhileHeld()
        {
            // Harpoon 10 is the one this test holds down as a gatling.
            StartDive(10);
            int shots = GameLoader.CurrentSeason.shootingCount;
            var button = Object.FindObjectOfType<UIButton_HarpoonFire>().gameObject;
            Pointer.Down(button);
            Run("frames:20");
            Assert.True(GameLoader.CurrentSeason.shootingCount - shots >= 2);
            Pointer.Up(button);
            // A few frames after release let the last shot leave before the count is taken.
            Run("frames:5");
            shots = GameLoader.CurrentSeason.shootingCount;
            Run("frames:20");
            Assert.Equal(shots, GameLoader.CurrentSeason.shootingCount);
        }

        [Fact]
        public void PauseStopsTimeResumeRestartsItResultEndsTheDive()
        {
            StartDive();
            Run("call:UIManager_Ingame.OnClick_Pause");
            Assert.Equal(0f, Time.timeScale);
            Assert.True(UIManager_Ingame.instance.pausePanel.activeSelf);
            float air = Air;
            Run("frames:30");
            // While paused at timeScale 0 the air does not drop.
            Assert.Equal(air, Air);

            Run("call:UIManager_Ingame.OnClick_Resume");
            Assert.Equal(1f, Time.timeScale);
            Run("frames:30");
            Assert.True(Air < air);

            FireAt(Object.FindObjectsOfType<Fish>().First());
            Run("call:UIManager_Ingame.OnClick_Pause", "call:UIManager_Ingame.OnClick_Result", "frames:150");
            Assert.Contains("[scene] Result", Log);
            Assert.Single(GameManager.catchFishList);
            // Leaving through the pause menu's result must bring timeScale back to 1, or the
            // Result scene would run frozen.
            Assert.Equal(1f, Time.timeScale);
        }

        void RunOutOfAir()
        {
            // Each AirDown takes more than 9 air, so ten of them empty a full tank.
            for (int i = 0; i < 10; i++)
                Run("call:UIManager_Ingame.OnClick_AirDown");
            Run("frames:5");
        }

        [Fact]
        public void ContinueByMoneyNeedsEnoughSavedMoney()
        {
            StartDive();
            RunOutOfAir();
            var popup = UIManager_Ingame.instance.continuePopup;
            Assert.True(popup.gameObject.activeSelf);

            Global.money = 50;
            Run("call:Popup_Continue.OnClick_ContinueMoney");
            // 50 is too little: nothing is taken and the air stays at 0.
            Assert.Equal(50, Global.money);
            Assert.Equal(0f, Air);

            Global.money = 250;
            Run("call:Popup_Continue.OnClick_ContinueMoney", "frames:10");
            // A continue costs 100: 250 leaves 150.
            Assert.Equal(150, Global.money);
            Assert.True(Air > 90f);
            Assert.False(popup.gameObject.activeSelf);
            Assert.Equal(E.IngameState.Playing, GameManager.instance.state);

            // One continue a dive: the next time the air runs out the dive ends.
            RunOutOfAir();
            Run("frames:150");
            Assert.Contains("[scene] Result", Log);
        }

        [Fact]
        public void ContinueByAdOrGiveUp_NoOfferPastTheLimit()
        {
            StartDive();
            RunOutOfAir();
            Run("call:Popup_Continue.OnClick_ContinueAd", "frames:60");
            Assert.Contains("continue: Ad", Log);
            Assert.True(Air > 90f);

            // A new StartDive zeroes ContinueCount again, so this dive may still be offered a
            // continue.
            StartDive();
            RunOutOfAir();
            Run("call:Popup_Continue.OnClick_Cancel", "frames:150");
            Assert.Contains("[scene] Result", Log);

            // No offer past the limit.
            StartDive();
            // Cleared so the Result asserted below is this dive's and not the cancelled one's.
            Log.Clear();
            // A count of 3 is past the limit: no popup, and the dive ends.
            ContinueCount.count = 3;
            RunOutOfAir();
            Assert.False(UIManager_Ingame.instance.continuePopup.gameObject.activeSelf);
            Run("frames:150");
            Assert.Contains("[scene] Result", Log);
        }

        [Fact]
        public void DebugButtons()
        {
            StartDive();
            float air = Air;
            Run("call:UIManager_Ingame.OnClick_AirDown");
            Assert.True(Air < air - 9f);
            air = Air;
            Run("call:UIManager_Ingame.OnClick_AirUp");
            Assert.True(Air > air + 9f);

            Run("call:UIManager_Ingame.OnClick_WaveSkip", "frames:2");
            Assert.Equal("2", UIManager_Ingame.instance.currentWaveText.text);

            int bait = UserConsumableItem.GetItemCount(E.ConsumableItem.Bait);
            Run("call:UIManager_Ingame.OnClick_AddItem");
            Assert.Equal(bait + 1, UserConsumableItem.GetItemCount(E.ConsumableItem.Bait));

            Run("call:UIManager_Ingame.OnClick_ShowOffsetInfo");
            Assert.True(UIManager_Ingame.instance.offsetPanelObj.activeSelf);
            Run("call:UIManager_Ingame.OnClick_HideOffsetInfo");
            Assert.False(UIManager_Ingame.instance.offsetPanelObj.activeSelf);
        }
    }
}
