// Stand-in for the BrariRia platform SDK: its local-push scheduler (cancels are logged), its local
// settings (PlayerPrefs "BrariRia.<key>") and the sign-in state of the LC account. Nothing leaves
// this machine.
using UnityEngine;

public static class BrariRiaSDK
{
    public static void CancelScheduler(string id)
    {
        Debug.Log("[push] cancel " + id);
    }

    public static void CancelAllSerialScheduler()
    {
        Debug.Log("[push] cancel all serial");
    }

    public static string GetLocalSettingValue(string key)
    {
        return PlayerPrefs.GetString("BrariRia." + key, "");
    }

    public static bool IsLogin()
    {
        return LC.IsLogin();
    }

    public static bool IsGuest()
    {
        return LC.IsLogin() && PlayerPrefs.GetInt("LC_LoginPlatform") == (int)AuthType.LC_IL_DEVICE_ID;
    }
}
