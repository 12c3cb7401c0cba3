/*
 * Turns total aquarium EXP into levels and progress using the raw level table, and hands out each
 * level's reward once, recording the last rewarded level in user data.
 */
using System;

public static class AquariumUserLevelChecker
{
	public static bool CheckLevelUp(int currentLevel, int currentExp)
	{
		return GetCurrentLevel(currentExp) > currentLevel;
	}

	public static int GetCurrentLevel(int exp)
	{
		int level = 1;
		// Keeps the level of the last row whose requireTotalExp is reached, so it is correct only
		// if rows are ordered by rising threshold; with thresholds 0, 100 and 250, 180 EXP gives
		// level 2.
		foreach (AquariumLevelRawData levelData in AquariumRawData.LevelRawDatas)
		{
			if (levelData.requireTotalExp <= exp)
			{
				level = levelData.level;
			}
		}
		return level;
	}

	/// <summary>
	/// Gives the level's reward once: a level at or below the rewarded level gives nothing.
	/// </summary>
	public static void GiveUserLevelReward(int giveLevel, UserAquariumData userData, DateTime currTime)
	{
		if (giveLevel <= userData.rewardedLevel || !AquariumRawData.LevelRawDataDict.TryGetValue(giveLevel, out AquariumLevelRawData levelData))
		{
			return;
		}
		switch (levelData.reward_type)
		{
			case AquariumLevelRewardType.Coin:
				Global.money += levelData.reward_value;
				break;
			case AquariumLevelRewardType.Gear:
				Global.gear += levelData.reward_value;
				break;
			case AquariumLevelRewardType.Deco:
				userData.AddNewDeco(levelData.reward_value);
				break;
			case AquariumLevelRewardType.DecoCapacityUp:
				userData.decoCapacityUpByLevelUp += levelData.reward_value;
				break;
			case AquariumLevelRewardType.AddWatertank:
				userData.AddNewWaterTank(currTime);
				break;
		}
		userData.rewardedLevel = giveLevel;
		userData.rewardCount++;
	}

	internal static float GetCurrentLevelProgress(int level, int exp)
	{
		int maxExp = GetCurrentLevelMaxExp(level);
		// At the top level there is no next row, so the max is 0 and progress reads as full (1).
		return maxExp == 0 ? 1f : (float)GetCurrLevelExp(level, exp) / maxExp;
	}

	public static int GetCurrLevelExp(int level, int exp)
	{
		return exp - AquariumRawData.LevelRawDataDict[level].requireTotalExp;
	}

	public static int GetCurrentLevelMaxExp(int level)
	{
		// The span of a level comes from the next row, so level 4 uses the require_exp of level
		// 5's row.
		return AquariumRawData.LevelRawDataDict.TryGetValue(level + 1, out AquariumLevelRawData next) ? next.require_exp : 0;
	}
}
