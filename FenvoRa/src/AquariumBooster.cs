using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Shared static state, so the locked price is global to the session.
/// </summary>
public static class AquariumBooster
{
	/// <summary>
	/// Holds the price fixed by LockCurrentBuyPrice, so a purchase uses the price that was shown.
	/// </summary>
	public static int CachedPrice { get; private set; }

	public static void LockCurrentBuyPrice(int price)
	{
		CachedPrice = price;
	}

	/// <summary>
	/// A tank gathers in rounds of DEFAULT_BOOST_TIME_HOUR from its last collect; this is the end
	/// of the round running now, so it stays ahead of now however long the wait.
	/// </summary>
	public static DateTime GetTargetTime(UserTankExpData userBoostData)
	{
		int rounds = (int)((TimeManager.Now - userBoostData.lastGetExpTime).TotalHours / DEFAULT_BOOST_TIME_HOUR) + 1;
		return userBoostData.lastGetExpTime.AddHours(rounds * DEFAULT_BOOST_TIME_HOUR);
	}

	/// <summary>
	/// Needs the caller's current time so server or test time can be injected.
	/// </summary>
	public static TimeSpan GetLeftTime(UserTankExpData userBoostData, DateTime currTime)
	{
		return GetTargetTime(userBoostData) - currTime;
	}

	/// <summary>
	/// Boost length in hours, for example 8 hours.
	/// </summary>
	public const int DEFAULT_BOOST_TIME_HOUR = 8;
}
