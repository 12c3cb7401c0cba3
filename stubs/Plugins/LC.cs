// Stand-in for the LC platform sign-in SDK: every platform signs in the device's local account (made from SystemInfo.deviceUniqueIdentifier); the signed-in platform is kept in PlayerPrefs. Nothing leaves this machine.
using FenvoRa.SDK;
using FenvoRa.SDK.Models;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class LC
{
    private const string PLATFORM_KEY = "LC_LoginPlatform";

    private static string AccountId
    {
        get { return SystemInfo.deviceUniqueIdentifier; }
    }

    public static bool IsLogin()
    {
        return PlayerPrefs.HasKey(PLATFORM_KEY);
    }

    public static void Logout()
    {
        PlayerPrefs.DeleteKey(PLATFORM_KEY);
    }

    public static void Login(AuthType type, EventCallback callback)
    {
        PlayerPrefs.SetInt(PLATFORM_KEY, (int)type);
        PlayerPrefs.Save();
        callback.success?.Invoke(AuthData(type));
    }

    /// <summary>
    /// The auth data of the platform while it is the one signed in, else null.
    /// </summary>
    public static string Auth(AuthType type)
    {
        return IsLogin() && PlayerPrefs.GetInt(PLATFORM_KEY) == (int)type ? AuthData(type) : null;
    }

    public static void Connect(AuthType type, EventCallback callback)
    {
        callback.success?.Invoke(AuthData(type));
    }

    public static string GetPlatformToken(AuthType type)
    {
        return type + ":" + AccountId;
    }

    public static Player GetData()
    {
        AuthType type = (AuthType)PlayerPrefs.GetInt(PLATFORM_KEY, (int)AuthType.LC_IL_DEVICE_ID);
        return new Player
        {
            pid = AccountId,
            uid = AccountId,
            user_id = AccountId,
            sid = AccountId,
            platform = type.ToString(),
            token = GetPlatformToken(type),
            is_dormant = false,
        };
    }

    private static string AuthData(AuthType type)
    {
        JObject data = new JObject();
        data["status"] = (int)StatusResult.Login_Success;
        data["uid"] = AccountId;
        data["platform"] = type.ToString();
        data["token"] = GetPlatformToken(type);
        return data.ToString();
    }
}
