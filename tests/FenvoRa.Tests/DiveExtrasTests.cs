using System.Linq;
using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    // In the dive: items, dream bubbles, the tutorial dive.
    public class DiveExtrasTests : GameFixture
    {
        void StartDive()
        {
            // The continue count is zeroed before the scene loads, so the dive does not start with
            // a count left over from earlier.
            ContinueCount.count = 0;
            Run("frames:100", "scene:Ingame", "frames:30");
        }

        // Drops the item on the fish.
        void UseItemOn(E.ConsumableItem type, Fish fish, float dx = 0f)
        {
            // The fish is stunned for 5 seconds so it stays under the moved button until the tap
            // lands three frames later.
            fish.Stun(5f);
            // dx moves the drop point that many units to the right of the fish. The bait check
            // uses it to see the fish's target follow the drop point.
            Object.FindObjectsOfType<UIButton_Item>().First(b => b.type == type).transform.position = fish.transform.position + Vector3.right * dx;
            Run("tap:UIManager_Ingame/itemContainer/" + type, "frames:3");
        }

        [Fact]
        public void NetCatchesBatteryStunsBaitDrawsEachSpendingOne()
        {
            Run("frames:1");
            UserConsumableItem.SetItemCount(E.ConsumableItem.Net, 1);
            UserConsumableItem.SetItemCount(E.ConsumableItem.Battery, 1);
            UserConsumableItem.SetItemCount(E.ConsumableItem.Bait, 1);
            StartDive();
            Fish[] fishes = Object.FindObjectsOfType<Fish>();
            // The plain fish are kept apart so the net takes one.
            for (int i = 1; i < fishes.Length; i++)
                fishes[i].transform.position = fishes[0].transform.position + Vector3.right * (4f * i);

            UseItemOn(E.ConsumableItem.Net, fishes[0]);
            Assert.Contains(fishes[0].info.id, GameManager.catchFishList.Select(x => x.id));
            Assert.Equal(0, PlayerPrefs.GetInt("ConsumableItem_Net"));
            // The price is rounded here to compare it with the saved money after the result. The
            // test expects that money to be exactly this one fish's price.
            int price = Mathf.RoundToInt(fishes[0].price);

            // None left: the press is refused, nothing else is caught.
            fishes = fishes.Where(f => f.state != E.FishState.Dead).ToArray();
            // The count is taken before the refused press, so any extra catch shows up as a
            // difference.
            int caught = GameManager.catchFishList.Count;
            UseItemOn(E.ConsumableItem.Net, fishes[1]);
            Assert.Equal(caught, GameManager.catchFishList.Count);
            Assert.NotEqual(E.FishState.Dead, fishes[1].state);
            // usedCount stays at 1, because the refused press is not counted as a use.
            Assert.Equal(1, ConsumableItemProxy.instance.usedCount[E.ConsumableItem.Net]);

            // The last live fish is the farthest right, 4 × index units from the first one, so the
            // battery lands on it alone.
            Fish stunned = fishes.Last();
            Run("frames:200");
            UseItemOn(E.ConsumableItem.Battery, stunned);
            Run("frames:60");
            Assert.True(stunned.bStun);
            Assert.Equal(0, UserConsumableItem.GetItemCount(E.ConsumableItem.Battery));

            UseItemOn(E.ConsumableItem.Bait, fishes[1], 2f);
            // targetPos is private and is read by reflection. Its x must equal the drop point, 2
            // units right of the fish, to 2 decimal places.
            Assert.Equal(fishes[1].transform.position.x + 2f, ((Vector2)typeof(Fish).GetField("targetPos", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(fishes[1])).x, 2);
            // The button's label has to show the spent bait as well as the saved count.
            Assert.Equal("0", Object.FindObjectsOfType<UIButton_Item>().First(b => b.type == E.ConsumableItem.Bait).countText.text);

            // The netted fish is paid into the saved money at the result.
            Run("call:UIManager_Ingame.OnClick_Result", "frames:200");
            Assert.Equal(price, DBManager.GetMoney());
        }

        [Fact]
        public void DreamStageBubblesComeAndAPopAddsAir()
        {
            Run("frames:100");
            // The stage is set before Ingame loads, so the dive opens as the dream stage.
            DataManager.instance.userData.stage = StageManager.DREAM_ID;
            Run("scene:Ingame");
            DreamStageAirBubble bubble = null;
            // This polls up to 60 times, 30 frames each (1800 frames in all), for a bubble to
            // spawn.
            for (int i = 0; i < 60 && bubble == null; i++)
            {
                Run("frames:30");
                bubble = Object.FindObjectOfType<DreamStageAirBubble>();
            }
            Assert.NotNull(bubble);
            Oxygen oxygen = Object.FindObjectOfType<Oxygen>();
            float air = oxygen.GetRemainingOxygen();
            Run("tap:DreamStageAirBubble");
            // A pop adds RecoverAmount percent of the max air. With a max of 100 and 20, air rises
            // by 20. The lower bound allows 0.5 less for air used in the tap's frame.
            Assert.InRange(oxygen.GetRemainingOxygen(), air + oxygen.GetMaxOxygen() * bubble.RecoverAmount / 100f - 0.5f, air + oxygen.GetMaxOxygen() * bubble.RecoverAmount / 100f);
            Run("frames:40");
            // 40 frames give the popped bubble time to hide.
            Assert.False(bubble.gameObject.activeSelf);
        }

        [Fact]
        public void AFirstDiveIsTheTutorialWhichStepsThroughItsPagesOnce()
        {
            // On a fresh save, stage 0 leads to the Tutorial scene and not to Ingame.
            Run("frames:150", "scene:StageSelect", "frames:60", "call:UIManager_StageSelect.OnClick_Stage:0");
            Run("call:UIManager_StageSelect.OnClick_Start", "frames:60");
            Assert.Contains("[scene] Tutorial", Log);
            TutorialPanel panel = UIManager_Ingame.instance.tutorialPanel;
            Assert.True(panel.gameObject.activeSelf);
            Assert.Equal(0, PlayerCharacter.instance.statHandler.Gold);
            Run("call:TutorialPanel.OnClick_NextButton");
            // Pages count from 1. One Next shows content 1 and titles it "2/3".
            Assert.Equal("2/3", panel.titleText.text);
            Assert.True(panel.tutorialContents[1].activeSelf && !panel.tutorialContents[0].activeSelf);
            // Two more presses go past page 3 and close the panel.
            Run("call:TutorialPanel.OnClick_NextButton", "call:TutorialPanel.OnClick_NextButton");
            Assert.False(panel.gameObject.activeSelf);

            // Finished: the next start dives into Ingame; a tutorial dive shows no panel.
            Restart();
            Run("frames:100", "scene:StageSelect", "frames:60", "call:UIManager_StageSelect.OnClick_Stage:0");
            Run("call:UIManager_StageSelect.OnClick_Start", "frames:60");
            Assert.Contains("[scene] Ingame", Log);
            // Guide loads a tutorial dive. Its panel must stay hidden once the tutorial is done.
            Run("scene:Guide", "frames:30");
            Assert.False(UIManager_Ingame.instance.tutorialPanel.gameObject.activeSelf);
        }
    }
}
