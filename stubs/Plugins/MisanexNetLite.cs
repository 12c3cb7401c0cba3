// Stand-in for the MisanexNetLite network/remote-value SDK (no service here): values are kept in PlayerPrefs under "net." + key.
using System;
using UnityEngine;

public class MisanexNetLite
{
    public static readonly MisanexNetLite Singleton = new MisanexNetLite();

    public T Get<T>(string key)
    {
        string value = PlayerPrefs.GetString("net." + key, "");
        if (value.Length == 0)
            return default(T);
        return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The server's time; this machine's clock stands in for it.
    /// </summary>
    public DateTime ServerTime
    {
        get { return DateTime.Now; }
    }
}
