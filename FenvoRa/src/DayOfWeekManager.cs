using System;

/// <summary>
/// Day-of-week events on the home island: on weekends the cat speaks up.
/// </summary>
public class DayOfWeekManager
{
    static DayOfWeekManager _instance;
    public static DayOfWeekManager instance { get { return _instance ?? (_instance = new DayOfWeekManager()); } }

    public bool CheckCatVoice()
    {
        DayOfWeek day = DateTime.Now.DayOfWeek;
        return day == DayOfWeek.Saturday || day == DayOfWeek.Sunday;
    }
}
