using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The boss fight's outcome. A win is kept in prefs for the next title to show its rewards: the
/// boss's experience and gold (its fish row) and the battle mission's rewards.
/// </summary>
public static class BattleResult
{
    public static void Win()
    {
        Fish.Info boss = DataManager.instance.allFishDatas[0][NyantlantisController.LEVIATHAN_ID];
        List<Stage_Reward> rewards = R.S.MissionManager.BattleMission.winRewards;
        LCUser.SetBool(PrefKey.AFTER_KILL_BOSS_MONSTER_SUCCEED_TO_ENTER, true);
        LCUser.SetInt(PrefKey.AFTER_KILL_BOSS_MONSTER_KILL_CHARACTER_EXPERIENCE, boss.exp);
        LCUser.SetInt(PrefKey.AFTER_KILL_BOSS_MONSTER_KILL_CHARACTER_GOLD, Mathf.RoundToInt(boss.price));
        PlayerPrefs.SetString(PrefKey.AFTER_KILL_BOSS_MONSTER_WIN_REWARD, JsonConvert.SerializeObject(rewards));
        PlayerPrefs.Save();
        Debug.Log("boss beaten: exp " + boss.exp + ", gold " + boss.price);
    }
}
