using System;
using UnityEngine;

/// <summary>
/// Watches the device clock: a clock set back behind the last time seen is reported.
/// </summary>
public class CheatingMonitor
{
    const string LAST_SEEN_KEY = "CheatingMonitor_LastSeen";

    private static CheatingMonitor _instance;
    public static CheatingMonitor instance
    {
        get
        {
            if (_instance == null)
                _instance = new CheatingMonitor();
            return _instance;
        }
    }

    public void StartMonitoring()
    {
        long now = DateTime.UtcNow.Ticks;
        long lastSeen = long.Parse(PlayerPrefs.GetString(LAST_SEEN_KEY, "0"));
        if (now < lastSeen)
        {
            Debug.LogWarning("[cheat] device clock is behind the last time seen");
        }
        PlayerPrefs.SetString(LAST_SEEN_KEY, Math.Max(now, lastSeen).ToString());
    }
}
