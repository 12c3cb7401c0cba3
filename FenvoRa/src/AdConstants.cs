/*
 * Holds fixed ad rules per placement and answers lookups on them: which placements the two
 * remove-ad purchases turn off, the wait between two ads, the daily cap and the Home reward list.
 * All tables are filled once in the static constructor and are only read afterwards.
 * GetHomeAdReward combines the reward list with today's Home count from AdWatchTimeContainer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class AdConstants
{
	private static readonly HashSet<E.AdPlace> _removeAdAffectedPlaces;

	/// <summary>
	/// The second remove-ad set has every placement of the first plus IngameContinue.
	/// </summary>
	private static readonly HashSet<E.AdPlace> _removeAd2AffectedPlaces;

	private static readonly Dictionary<E.AdPlace, TimeSpan> _minTimeSpanPerPlaceDictionary;

	private static readonly Dictionary<E.AdPlace, int> _maxAdWatchCountPerDayDictionary;

	private static readonly Dictionary<E.AdPlace, string> _adPlaceNameDictionary;

	private static List<int> _homeAdRewards;

	/// <summary>
	/// The settings per place: ads that removing ads turns off, the wait between two ads, the ads
	/// a day and the home bird's gear reward for the first, second ... ad of the day.
	/// </summary>
	static AdConstants()
	{
		_removeAdAffectedPlaces = new HashSet<E.AdPlace> { E.AdPlace.Interstitial, E.AdPlace.Banner, E.AdPlace.AppOpen };
		_removeAd2AffectedPlaces = new HashSet<E.AdPlace> { E.AdPlace.Interstitial, E.AdPlace.Banner, E.AdPlace.AppOpen, E.AdPlace.IngameContinue };
		_minTimeSpanPerPlaceDictionary = new Dictionary<E.AdPlace, TimeSpan> { { E.AdPlace.Home, TimeSpan.FromMinutes(10) }, { E.AdPlace.Interstitial, TimeSpan.FromMinutes(3) } };
		_homeAdRewards = new List<int> { 10, 15, 20, 25, 30 };
		_maxAdWatchCountPerDayDictionary = new Dictionary<E.AdPlace, int>();
		_adPlaceNameDictionary = new Dictionary<E.AdPlace, string>();
		foreach (E.AdPlace place in Enum.GetValues(typeof(E.AdPlace)))
		{
			// Home's daily cap is the reward list length, five, so counts 0 to 4 index a reward;
			// every other placement gets 20.
			_maxAdWatchCountPerDayDictionary[place] = place == E.AdPlace.Home ? _homeAdRewards.Count : 20;
			_adPlaceNameDictionary[place] = place.ToString();
		}
	}

	public static bool AdPlaceAffectedByRemoveAd(E.AdPlace adPlace)
	{
		return _removeAdAffectedPlaces.Contains(adPlace);
	}

	public static bool AdPlaceAffectedByRemoveAd2(E.AdPlace adPlace)
	{
		return _removeAd2AffectedPlaces.Contains(adPlace);
	}

	public static string GetAdPlacementId(E.AdPlace adPlace)
	{
		return gol.Constants.GetAdPlaceUID(adPlace);
	}

	public static TimeSpan GetMinTimeSpan(E.AdPlace adPlace)
	{
		if (_minTimeSpanPerPlaceDictionary.ContainsKey(adPlace))
		{
			return _minTimeSpanPerPlaceDictionary[adPlace];
		}
		// Placements without a listed wait, such as Banner, get a zero span, so their wait is
		// always over.
		return new TimeSpan(0L);
	}

	public static int GetHomeAdReward()
	{
		// Today's Home count is the list index: with two watches today the reward is 20, and the
		// first watch gives 10.
		return _homeAdRewards[AdWatchTimeContainer.GetTodayWatchCount(E.AdPlace.Home)];
	}

	public static int GetMaxWatchCount(E.AdPlace adPlace)
	{
		if (_maxAdWatchCountPerDayDictionary.ContainsKey(adPlace))
		{
			return _maxAdWatchCountPerDayDictionary[adPlace];
		}
		// Every enum value is filled in the constructor, so this zero is reached only for values
		// outside the enum.
		return 0;
	}
}
