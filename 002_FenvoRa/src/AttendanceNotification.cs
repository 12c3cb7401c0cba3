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
    
    public static string GetAttendanceDayNotiText(int day)
    {
        return null;
    }
}
