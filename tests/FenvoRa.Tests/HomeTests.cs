using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    public class HomeTests : GameFixture
    {
        [Fact]
        public void J16_CostumeButtonRunsItsPressActionsAndFollowsItsCreature()
        {
            Game.Run("scene:Home");
            var button = Object.FindObjectOfType<HomeCostumeButton>();
            int downs = 0, ups = 0;
            button.AddPointDownAction(() => downs++);
            button.AddPointUpAction(() => ups++);
            var creature = new GameObject("creature").transform;
            creature.position = new Vector3(3, -2, 0);
            button.SetFollowObject(creature);

            Game.Run("tap:HomeCostumeButton");

            Assert.Equal(1, downs);
            Assert.Equal(1, ups);
            Assert.Equal(new Vector3(3, -2, 0), button.transform.position);
        }
    }
}
