using System.Linq;
using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    // The rocket harpoon gun (HarpoonInfoTable row 11).
    public class RocketHarpoonTests : GameFixture
    {
        void StartDive()
        {
            ContinueCount.count = 0;
            Run("frames:100");
            // The gun is set after the startup frames so the dive starts with it.
            Global.currentHarpoonId = RocketHarpoonGun.ID;
            Run("scene:Ingame", "frames:30");
        }

        // Taps the fire button over the point; the rocket it fires.
        RocketHarpoon FireAt(Vector3 point)
        {
            Object.FindObjectOfType<UIButton_HarpoonFire>().transform.position = point;
            // Two frames let the rocket exist; the catch itself takes longer.
            Run("tap:UIButton_HarpoonFire", "frames:2");
            // Null if no rocket was fired.
            return Object.FindObjectOfType<RocketHarpoon>();
        }

        [Fact]
        public void RocketCatchesTheFishItIsFiredAt()
        {
            StartDive();
            Fish fish = Object.FindObjectsOfType<Fish>().First();
            fish.Stun(5f);
            Assert.NotNull(FireAt(fish.transform.position));
            Run("frames:90");

            Assert.Equal(new[] { fish.info.id }, GameManager.catchFishList.Select(x => x.id));
            Assert.Equal(Mathf.RoundToInt(fish.info.price), PlayerCharacter.instance.statHandler.Gold);
        }

        [Fact]
        public void RocketBurstsAtTheTouchedPointAndItsHarpoonsCatchTheFishAroundThenTheGunFiresAgain()
        {
            StartDive();
            Fish[] fishes = Object.FindObjectsOfType<Fish>().Take(2).ToArray();
            // Everything catchable other than the two fish is turned off, so only they can be
            // caught.
            foreach (CatchableObject other in Object.FindObjectsOfType<CatchableObject>().Except(fishes))
                other.gameObject.SetActive(false);
            // A fish each side of the point, off the rocket's way.
            for (int i = 0; i < 2; i++)
            {
                // x is 0.5 and 3.5 at y -3.5: 1.5 each side of the burst point (2, -2) and 1.5
                // below it.
                fishes[i].transform.position = new Vector3(2f + (i * 2 - 1) * 1.5f, -3.5f);
                fishes[i].Stun(5f);
            }
            RocketHarpoon rocket = FireAt(new Vector3(2f, -2f));
            Assert.NotNull(rocket);
            Run("frames:150");

            // Unity's == counts a destroyed object as null: the rocket is gone once it has burst.
            Assert.True(rocket == null);
            Assert.Equal(fishes.Select(x => x.info.id).OrderBy(x => x), GameManager.catchFishList.Select(x => x.id).OrderBy(x => x));
            Assert.Equal(fishes.Sum(x => Mathf.RoundToInt(x.info.price)), PlayerCharacter.instance.statHandler.Gold);
            int shots = GameLoader.CurrentSeason.shootingCount;
            Assert.NotNull(FireAt(new Vector3(-2f, -2f)));
            // A new shot counts once: the gun fires again after the burst.
            Assert.Equal(shots + 1, GameLoader.CurrentSeason.shootingCount);
        }
    }
}
