using UnityEngine;

public static class AttendanceNotification
{
    private const int NOTIFICATION_FORMAT_TEXT_KEY = 91;
    private const int DAY_2_ITEM_TEXT_KEY = 6002;
    /// <summary>
    /// Both this key and the day-3 key are 8, so the two texts come out identical.
    /// </summary>
    private const int DAY_2_ITEM_SUBSTITUTE_TEXT_KEY = 8;
    private const int DAY_3_ITEM_TEXT_KEY = 8;
    private const int TITLE_TEXT_KEY = 0;
    
    /// <summary>
    /// The reminder of a day's reward: the format text filled with the day and its item.
    /// </summary>
    public static string GetAttendanceDayNotiText(int day)
    {
        string item = Global.GetText(day == 2 ? DAY_2_ITEM_TEXT_KEY : DAY_3_ITEM_TEXT_KEY);
        return string.Format(Global.GetText(NOTIFICATION_FORMAT_TEXT_KEY), day, item);
    }
}
