using System;

public static class AquariumUserLevelChecker
{
	/// <summary>
	/// Level and experience are both total values, not per-level remainders.
	/// </summary>
	public static bool CheckLevelUp(int currentLevel, int currentExp)
	{
		return default(bool);
	}

	public static int GetCurrentLevel(int exp)
	{
		return default(int);
	}

	public static void GiveUserLevelReward(int giveLevel, UserAquariumData userData, DateTime currTime)
	{
	}

	/// <summary>
	/// Takes the same level and total experience pair as GetCurrLevelExp.
	/// </summary>
	internal static float GetCurrentLevelProgress(int level, int exp)
	{
		return default(float);
	}

	public static int GetCurrLevelExp(int level, int exp)
	{
		return default(int);
	}

	/// <summary>
	/// Experience needed to finish the given level.
	/// </summary>
	public static int GetCurrentLevelMaxExp(int level)
	{
		return default(int);
	}
}
