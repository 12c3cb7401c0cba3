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

	public static DateTime GetTargetTime(UserTankExpData userBoostData)
	{
		return userBoostData.lastGetExpTime.AddHours(DEFAULT_BOOST_TIME_HOUR);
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
