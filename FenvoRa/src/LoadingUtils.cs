using UnityEngine;

/// <summary>
/// A flag saved on entering the game, so the next title start knows it is a reload and frees what the
/// last session left loaded.
/// </summary>
public static class LoadingUtils
{
    private const string RELOAD_KEY = "ReloadFlag";

    public static void SaveReloadFlag()
    {
        PlayerPrefs.SetInt(RELOAD_KEY, 1);
        PlayerPrefs.Save();
    }

    public static void CheckReload()
    {
        if (PlayerPrefs.GetInt(RELOAD_KEY, 0) == 0)
            return;

        PlayerPrefs.DeleteKey(RELOAD_KEY);
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
