using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds one attendance entry, a day number and its date, while the static members manage the
/// shared list of entries.
/// </summary>
public class UserAttendanceData
{
    public int Day { get; private set; }
    public DateTime Date { get; private set; }

    /// <summary>
    /// One list shared by every caller, since all lookups are static.
    /// </summary>
    private static List<UserAttendanceData> _datas;

    public void SetDate(DateTime date)
    {
    }

    public static void ClearData()
    {
    }

    public static void SetData(int day, DateTime date)
    {
    }

    public static void SaveData(int day, DateTime date)
    {
    }

    /// <summary>
    /// Returns 0 in the shown body, so callers see day 0.
    /// </summary>
    public static int GetCurrentDay()
    {
        return 0;
    }

    internal static bool Loaded()
    {
        return false;
    }

    public static bool CanGetReward()
    {
        return false;
    }

    public static bool ReachedMax()
    {
        return false;
    }

    public static int GetNextHour()
    {
        return 0;
    }

    /// <summary>
    /// Returns the default DateTime in the shown body.
    /// </summary>
    public static DateTime GetNextTimeUtc()
    {
        return new DateTime();
    }

    public static UserAttendanceData GetLastAttendanceDate()
    {
        return null;
    }
}
