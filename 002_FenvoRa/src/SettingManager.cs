using UnityEngine;

/// <summary>
/// The user's options: the text speed (talk boxes and messages stay up 1/Speed as long) and the
/// volumes, kept in PlayerPrefs.
/// </summary>
public class SettingManager
{
    static SettingManager _instance;
    public static SettingManager instance { get { return _instance ?? (_instance = new SettingManager()); } }
    public static SettingManager Instance { get { return instance; } }

    public float Speed
    {
        get { return PlayerPrefs.GetFloat("SettingSpeed", 1f); }
        set { PlayerPrefs.SetFloat("SettingSpeed", value); }
    }
}
