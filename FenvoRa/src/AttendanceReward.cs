
/// <summary>
/// Pays one attendance claim by day number: day 1 adds 2000 money, while days 2 and 3, or any value
/// outside 1 to 3, add 100 gems.
/// </summary>
public class AttendanceReward
{
	public static void GiveReward(int day)
	{
		// Day 1 gives money. Every other day value gives gems.
		switch (day)
		{
			case 1:
				UserConsumableDataManager.IncreaseConsumable(ConsumeKey.Money, AttendanceReward.DAY_1_MONEY_REWARD);
				return;
			default:
				UserConsumableDataManager.IncreaseConsumable(ConsumeKey.Gem, AttendanceReward.DAY_3_GEAR_REWARD);
				return;
		}
	}

	public const int DAY_1_MONEY_REWARD = 2000;

	public const int DAY_3_GEAR_REWARD = 100;
}
