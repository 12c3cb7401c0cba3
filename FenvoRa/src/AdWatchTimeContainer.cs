/*
 * Tracks each ad placement's last watch time and daily watch count in memory and stores them in
 * PlayerPrefs under "WatchTime_{place}" and "{place}_WatchCount". LoadAllWatchTime only installs a
 * server-time callback, and the dictionaries get entries when that callback runs. Until then
 * lookups fall back to a count of 0 and DateTime.MinValue. A day has passed when the saved watch
 * time's date is before the server date: the count then reads as 0 and is reset when the next ad
 * is watched. CanWatchAd and GetLeftTime compare these values with the caps and waits in
 * AdConstants.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdWatchTimeContainer
{
	private static Dictionary<E.AdPlace, DateTime> _timeDictionary;

	private static Dictionary<E.AdPlace, int> _watchCountDictionary;

	[RuntimeInitializeOnLoadMethod]
	public static void LoadAllWatchTime()
	{
		// Repeated calls return here, so the dictionaries and the callback are set up only once.
		if (_timeDictionary != null)
		{
			return;
		}
		_timeDictionary = new Dictionary<E.AdPlace, DateTime>();
		_watchCountDictionary = new Dictionary<E.AdPlace, int>();
		Array allAdPlaces = Enum.GetValues(typeof(E.AdPlace));
		// This replaces any callback already held by TimeManager. The callback's own arguments are
		// unused, and the server time is read again through GetServerTime.
		TimeManager.requestServerTimeCallback = delegate(ServerState state, DateTime dateTime)
		{
			for (int idx = 0; idx < allAdPlaces.Length; idx++)
			{
				E.AdPlace adPlace = (E.AdPlace)allAdPlaces.GetValue(idx);
				if (!_timeDictionary.ContainsKey(adPlace))
				{
					// If a placement has no saved time, this also writes the current local time
					// under its key but keeps MinValue in memory, so that placement's wait counts
					// as long over.
					_timeDictionary.Add(adPlace, LoadLastWatchDateTime(adPlace));
				}
				if (_watchCountDictionary.ContainsKey(adPlace))
				{
					// Placements that are already loaded keep their count, so only new entries are
					// checked for a day change.
					continue;
				}
				_watchCountDictionary.Add(adPlace, LoadAdWatchCount(adPlace));
				if (!PlayerPrefs.HasKey(GetWatchTimePrefKey(adPlace)) && !(_timeDictionary[adPlace] != DateTime.MinValue))
				{
					continue;
				}
				DateTime today = TimeManager.GetServerTime().Date;
				if (PlayerPrefs.HasKey(GetWatchTimePrefKey(adPlace)))
				{
					DateTime lastWatchTime = DateTime.Parse(PlayerPrefs.GetString(GetWatchTimePrefKey(adPlace)));
					// Example: with a last watch yesterday at 23:50 and today's server date, the
					// count is set to 0 and saved.
					if (lastWatchTime < today)
					{
						ResetWatchCount(adPlace);
					}
				}
				else if (_timeDictionary[adPlace] != DateTime.MinValue && _timeDictionary[adPlace] < today)
				{
					ResetWatchCount(adPlace);
				}
			}
		};
	}

	public static bool CanWatchAd(E.AdPlace adPlace)
	{
		// Interstitial, banner and app-open ads are never limited by the daily cap here.
		if (adPlace != E.AdPlace.Interstitial && adPlace != E.AdPlace.Banner && adPlace != E.AdPlace.AppOpen)
		{
			return !WatchCountExceeded(adPlace);
		}
		return true;
	}

	public static bool WatchCountExceeded(E.AdPlace adPlace)
	{
		if (!_watchCountDictionary.ContainsKey(adPlace))
		{
			return false;
		}
		// Example: Home with five watches today against a cap of five counts as exceeded.
		// Placements that are not loaded never count as exceeded.
		return GetTodayWatchCount(adPlace) >= AdConstants.GetMaxWatchCount(adPlace);
	}

	public static TimeSpan GetLeftTime(E.AdPlace adPlace)
	{
		double totalMilliseconds = (TimeManager.GetServerTime() - GetLastWatchDateTime(adPlace)).TotalMilliseconds;
		TimeSpan minTimeSpan = AdConstants.GetMinTimeSpan(adPlace);
		// A negative result means the wait is over. Example: a Home ad watched 4 minutes ago
		// against a 10 minute wait leaves 6 minutes.
		return TimeSpan.FromMilliseconds(minTimeSpan.TotalMilliseconds - totalMilliseconds);
	}

	public static DateTime GetLastWatchDateTime(E.AdPlace adPlace)
	{
		if (_timeDictionary.ContainsKey(adPlace))
		{
			return _timeDictionary[adPlace];
		}
		return DateTime.MinValue;
	}

	public static int GetTodayWatchCount(E.AdPlace adPlace)
	{
		if (!_watchCountDictionary.ContainsKey(adPlace))
		{
			return 0;
		}
		int count = _watchCountDictionary[adPlace];
		// The stored count is only hidden, not cleared, when the saved date is before today's
		// server date.
		if (PlayerPrefs.HasKey(GetWatchTimePrefKey(adPlace)))
		{
			DateTime date = DateTime.Parse(PlayerPrefs.GetString(GetWatchTimePrefKey(adPlace))).Date;
			DateTime date2 = TimeManager.GetServerTime().Date;
			if (date < date2)
			{
				count = 0;
			}
		}
		return count;
	}

	public static void SaveWatchDateTimeToNow(E.AdPlace adPlace)
	{
		DateTime dateTime = TimeManager.GetServerTime();
		PlayerPrefs.SetString(GetWatchTimePrefKey(adPlace), dateTime.ToString());
		// The pref is always written, but the in-memory time changes only for placements that are
		// already loaded.
		if (_timeDictionary.ContainsKey(adPlace))
		{
			_timeDictionary[adPlace] = dateTime;
		}
		PlayerPrefs.Save();
	}

	public static void OnAdWatched(E.AdPlace adPlace)
	{
		// A count from an earlier server day is cleared before today's watch is recorded.
		if (_watchCountDictionary.ContainsKey(adPlace) && GetTodayWatchCount(adPlace) < _watchCountDictionary[adPlace])
		{
			ResetWatchCount(adPlace);
		}
		// This must come after the check above, because saving the time overwrites the date that
		// the check uses to detect an earlier day.
		SaveWatchDateTimeToNow(adPlace);
		if (_watchCountDictionary.ContainsKey(adPlace))
		{
			int count = (_watchCountDictionary[adPlace] = _watchCountDictionary[adPlace] + 1);
			SaveWatchCount(adPlace, count);
		}
	}

	private static void ResetWatchCount(E.AdPlace adPlace)
	{
		if (_watchCountDictionary.ContainsKey(adPlace))
		{
			_watchCountDictionary[adPlace] = 0;
			SaveWatchCount(adPlace, 0);
		}
	}

	private static void SaveWatchCount(E.AdPlace adPlace, int count)
	{
		// The key format must match LoadAdWatchCount, or saved counts would read back as 0.
		PlayerPrefs.SetInt($"{adPlace}_WatchCount", count);
		PlayerPrefs.Save();
	}

	private static int LoadAdWatchCount(E.AdPlace adPlace)
	{
		return PlayerPrefs.GetInt($"{adPlace}_WatchCount", 0);
	}

	private static DateTime LoadLastWatchDateTime(E.AdPlace adPlace)
	{
		string watchTimePrefKey = GetWatchTimePrefKey(adPlace);
		DateTime result = TimeManager.Now;
		if (PlayerPrefs.HasKey(watchTimePrefKey))
		{
			string savedTime = PlayerPrefs.GetString(watchTimePrefKey);
			result = DateTime.Parse(savedTime);
		}
		else
		{
			PlayerPrefs.SetString(watchTimePrefKey, result.ToString());
			result = DateTime.MinValue;
		}
		return result;
	}

	private static string GetWatchTimePrefKey(E.AdPlace adPlace)
	{
		return $"WatchTime_{adPlace}";
	}

	private static string GetWatchCountPrefKey(E.AdPlace adPlace)
	{
		return $"{adPlace}Count";
	}
}
