using System.Collections.Generic;

/// <summary>
/// Keeps the contents alarms (red dots) raised while the game runs.
/// </summary>
public class ContentsAlarmManager
{
    public static ContentsAlarmManager Instance { get; } = new ContentsAlarmManager();

    public HashSet<E.Alarm> alarms = new HashSet<E.Alarm>();

    public void AddAlarm(E.Alarm alarm)
    {
        alarms.Add(alarm);
    }
}
