using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    // The Leviathan: at wave 9 of the special stage, once two ancient fish are caught.
    public class LeviathanTests : GameFixture
    {
        Leviathan BossDive(int ancient = 2)
        {
            Run("frames:100");
            DataManager.instance.userData.stage = StageManager.NYANTLANTIS_ID;
            Run("scene:Ingame", "frames:30");
            for (int wave = 1; wave < 9; wave++)
            {
                foreach (Fish fish in Object.FindObjectsOfType<Fish>().Where(f => f.Id == 213).Take(ancient - NyantlantisController.BigFishMake9WaveCount))
                    GameManager.instance.CatchFish(fish);
                Run("call:UIManager_Ingame.OnClick_WaveSkip", "frames:5");
            }
            Run("frames:120"); // it wakes up and the fight starts
            return Object.FindObjectOfType<Leviathan>();
        }

        static LeviathanPart Part(Leviathan boss, int node) => boss.GetComponentsInChildren<LeviathanPart>().First(p => p.name == "Node_" + node);

        [Fact]
        public void TheBossComesMovesAndHarpoonedToDeathItsWinIsSaved()
        {
            Leviathan boss = BossDive();
            Assert.NotNull(boss);
            // Straightened as on waking, each segment lies its front's own span (pivot to tail) behind it.
            boss.ForceAlign();
            var segments = boss.GetComponentsInChildren<SnakeBody>().ToList();
            for (int i = 1; i < segments.Count; i++)
                Assert.Equal((segments[i - 1].transform.position - segments[i - 1].GetTailPosition()).magnitude, Vector3.Distance(segments[i].transform.position, segments[i - 1].transform.position), 3);
            Vector3 head = boss.GetHeadPosition();
            Run("frames:100");
            Assert.NotEqual(head, boss.GetHeadPosition());
            Assert.Contains(Log, l => l.StartsWith("leviathan skill: "));

            // Held still, taps on its head harpoon it (a shot may miss): each blow runs down the body, the tail dies last.
            boss.StopMove();
            boss.StopSkillAi();
            foreach (Fish fish in Object.FindObjectsOfType<Fish>()) fish.gameObject.SetActive(false);
            var parts = boss.GetComponentsInChildren<LeviathanPart>().ToList();
            for (int shot = 0; shot < 12 && !parts.Last().IsDead(); shot++)
            {
                PlayerCharacter.instance.AddOxygen(100f);
                Vector3 aim = Camera.main.WorldToScreenPoint(boss.GetHeadPosition());
                Run("tap:UIButton_HarpoonFire@" + Mathf.RoundToInt(aim.x) + "/" + Mathf.RoundToInt(aim.y), "frames:60");
            }
            Assert.All(parts.Skip(1), p => Assert.True(p.IsDead()));
            Run("frames:120");
            Assert.True(LCUser.GetBool(PrefKey.AFTER_KILL_BOSS_MONSTER_SUCCEED_TO_ENTER));
            Assert.Equal(300, PlayerPrefs.GetInt(PrefKey.AFTER_KILL_BOSS_MONSTER_KILL_CHARACTER_EXPERIENCE));
            Assert.Equal(5000, PlayerPrefs.GetInt(PrefKey.AFTER_KILL_BOSS_MONSTER_KILL_CHARACTER_GOLD));
            Assert.Equal(new[] { 1 }, LCUser.GetJsonClass<List<Stage_Reward>>(PrefKey.AFTER_KILL_BOSS_MONSTER_WIN_REWARD).Select(r => r.reward_id));
            Assert.Null(Object.FindObjectOfType<Leviathan>());

            // The next title shows the rewards.
            Restart();
            Run("frames:150");
            Assert.Contains("[popup] After_Kill_Boss_Title_Obtain_Rewards", Log);
        }
    
        // An eaten middle (Node_3) makes it escape, once: it stops, no win is kept; nor does a tail dying first win.
        [Fact]
        public void AnEatenMiddleMakesTheBossEscapeAndOnlyTheTailLastWins()
        {
            Leviathan boss = BossDive();
            LeviathanPart middle = Part(boss, 3);
            middle.Hit(300f, middle.transform.position);
            Run("frames:5");
            Assert.Contains(Log, l => l.StartsWith("LCSDK event: Event_EscapeBoss"));
            Vector3 head = boss.GetHeadPosition();
            Run("frames:30");
            Assert.Equal(head, boss.GetHeadPosition());

            LeviathanPart tail = Part(boss, 5);
            tail.Hit(300f, tail.transform.position);
            Run("frames:120");
            Assert.True(tail.IsDead());
            Assert.Single(Log, l => l.StartsWith("LCSDK event: Event_EscapeBoss"));
            Assert.NotNull(Object.FindObjectOfType<Leviathan>());
            Assert.False(LCUser.GetBool(PrefKey.AFTER_KILL_BOSS_MONSTER_SUCCEED_TO_ENTER));
            Assert.DoesNotContain(Log, l => l.StartsWith("boss beaten"));
        }

        [Fact]
        public void NoBossAtWaveNineWithoutTwoAncientFish()
        {
            Assert.Null(BossDive(0));
            Assert.Equal(9, FishFactory.Instance.currentWave);
        }
    }
}
