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
        Date = date;
    }

    /// <summary>
    /// The entries are the loaded save's (DataManager.dicUserAttendance, day to date).
    /// </summary>
    private static List<UserAttendanceData> Datas
    {
        get
        {
            _datas = new List<UserAttendanceData>();
            foreach (KeyValuePair<int, DateTime> pair in DataManager.instance.dicUserAttendance)
            {
                UserAttendanceData data = new UserAttendanceData { Day = pair.Key };
                data.SetDate(pair.Value);
                _datas.Add(data);
            }
            return _datas;
        }
    }

    public static void ClearData()
    {
        DataManager.instance.dicUserAttendance.Clear();
    }

    public static void SetData(int day, DateTime date)
    {
        DataManager.instance.dicUserAttendance[day] = date;
    }

    /// <summary>
    /// The claimed day goes to the loaded save and a new UserAttendanceTable row.
    /// </summary>
    public static void SaveData(int day, DateTime date)
    {
        SetData(day, date);
        DBManager.SaveUserAttendance(day, date);
    }

    /// <summary>
    /// The last day claimed; 0 before the first claim.
    /// </summary>
    public static int GetCurrentDay()
    {
        UserAttendanceData last = GetLastAttendanceDate();
        return last.Day;
    }

    internal static bool Loaded()
    {
        return DataManager.instance.TsvLoaded;
    }

    public static bool CanGetReward()
    {
        UserAttendanceData last = GetLastAttendanceDate();
        last.nextGetTime = AttendanceChecker.GetNextTime(last);
        return AttendanceChecker.CanGetReward(last);
    }

    public static bool ReachedMax()
    {
        return GetCurrentDay() >= AttendanceChecker.MAX_ATTENDANCE_DAY;
    }

    /// <summary>
    /// Whole hours until the next claim opens (rounded up; 0 when it is open).
    /// </summary>
    public static int GetNextHour()
    {
        return Math.Max(0, (int)Math.Ceiling((GetNextTimeUtc() - DateTime.UtcNow).TotalHours));
    }

    public static DateTime GetNextTimeUtc()
    {
        return AttendanceChecker.GetNextTime(GetLastAttendanceDate()).ToUniversalTime();
    }

    /// <summary>
    /// The entry of the last day claimed; a day-0 entry before the first claim.
    /// </summary>
    public static UserAttendanceData GetLastAttendanceDate()
    {
        UserAttendanceData last = new UserAttendanceData();
        foreach (UserAttendanceData data in Datas)
        {
            if (data.Day > last.Day)
                last = data;
        }
        return last;
    }

    // The record as the attendance checker reads it: the days claimed, the last claim and when
    // the next opens.
    public int getDayReward
    {
        get { return Day; }
    }

    public DateTime lastGetTime
    {
        get { return Date; }
    }

    public DateTime nextGetTime;
}
