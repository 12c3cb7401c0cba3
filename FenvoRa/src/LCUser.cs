using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The signed-in user's id and the values kept on the device (PlayerPrefs); bools are stored as 0/1 and
/// classes as JSON text.
/// </summary>
public static class LCUser
{
    /// <summary>
    /// The id of the signed-in account (the game server's user id); empty until a sign-in has answered.
    /// </summary>
    public static string id
    {
        get { return APIConnecter.uid; }
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    /// <summary>
    /// The stored JSON read back as T; default(T) when nothing is stored under the key.
    /// </summary>
    public static T GetJsonClass<T>(string key)
    {
        string json = PlayerPrefs.GetString(key, string.Empty);
        if (string.IsNullOrEmpty(json))
            return default(T);
        return JsonConvert.DeserializeObject<T>(json);
    }
}
