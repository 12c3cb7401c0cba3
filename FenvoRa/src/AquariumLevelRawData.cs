using UnityEngine;

[JalvoNor.SQLite.Table("AquaLevelTable")]
public class AquariumLevelRawData
{
	public int level;

	public int require_exp;

	public AquariumLevelRewardType reward_type;

	public int reward_value;

	/// <summary>
	/// Kept beside require_exp, which holds only the amount needed for this one level.
	/// </summary>
	public int requireTotalExp;

	public int ad_bonus_exp;

	/// <summary>
	/// Builds display text for a level reward, e.g. "Coin x100".
	/// </summary>
	public static string GetRewardText(AquariumLevelRewardType rewardType, int rewardValue)
	{
		return rewardType + " x" + rewardValue;
	}
}
