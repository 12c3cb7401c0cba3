using UnityEngine;

/// <summary>
/// The user's options: the text speed (talk boxes and messages stay up 1/Speed as long) and the
/// volumes with their speaker states, kept in PlayerPrefs. The volumes go to the audio listener and
/// the sound manager's sources.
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

    public float MasterVolume
    {
        get { return PlayerPrefs.GetFloat("MasterVolume", 1f); }
        set { PlayerPrefs.SetFloat("MasterVolume", value); Apply(); }
    }

    public float MusicVolume
    {
        get { return PlayerPrefs.GetFloat("MusicVolume", 1f); }
        set { PlayerPrefs.SetFloat("MusicVolume", value); Apply(); }
    }

    public float SoundsVolume
    {
        get { return PlayerPrefs.GetFloat("SoundsVolume", 1f); }
        set { PlayerPrefs.SetFloat("SoundsVolume", value); Apply(); }
    }

    public E.SoundState MasterVolumeState
    {
        get { return (E.SoundState)PlayerPrefs.GetInt("MasterVolumeState", 0); }
        set { PlayerPrefs.SetInt("MasterVolumeState", (int)value); }
    }

    public E.SoundState MusicVolumeState
    {
        get { return (E.SoundState)PlayerPrefs.GetInt("MusicVolumeState", 0); }
        set { PlayerPrefs.SetInt("MusicVolumeState", (int)value); }
    }

    public E.SoundState SoundsVolumeState
    {
        get { return (E.SoundState)PlayerPrefs.GetInt("SoundsVolumeState", 0); }
        set { PlayerPrefs.SetInt("SoundsVolumeState", (int)value); }
    }

    // The option panel's names for the same values.
    public float soundVolume { get { return SoundsVolume; } set { SoundsVolume = value; } }
    public float musicVolume { get { return MusicVolume; } set { MusicVolume = value; } }
    public bool musicState
    {
        get { return MusicVolumeState != E.SoundState.Off; }
        set { MusicVolumeState = value ? E.SoundState.On : E.SoundState.Off; }
    }

    /// <summary>
    /// Hands the kept volumes to the audio: the master to the listener, the others to the sound
    /// manager's music and effect sources.
    /// </summary>
    public void Apply()
    {
        AudioListener.volume = MasterVolume;
        SoundManager.instance.SetVolume(MusicVolume, SoundsVolume);
    }
}
