// Stand-in for the LC platform sign-in SDK: each platform signs in through the SDK's platform adapter in the game (FenvoRa.SDK.Guest, GPGS, Facebook, Auth for Apple), which asks its Android plugin stand-in; every platform signs in the device's local account (made from SystemInfo.deviceUniqueIdentifier); the signed-in platform is kept in PlayerPrefs. Nothing leaves this machine.
using System;
using System.Reflection;
using FenvoRa.SDK;
using FenvoRa.SDK.Models;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class LC
{
    private const string PLATFORM_KEY = "LC_LoginPlatform";
    // The platform's mark on an account left idle too long (set in PlayerPrefs, e.g. by `call:LCUser.SetBool:LC_Dormant,true`).
    private const string DORMANT_KEY = "LC_Dormant";
    // The time of the platform's current policy, given with each sign-in (e.g. `call:LCUser.SetInt:LC_PolicyTime,20260601`).
    private const string POLICY_TIME_KEY = "LC_PolicyTime";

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
        SignIn(type, callback, delegate
        {
            PlayerPrefs.SetInt(PLATFORM_KEY, (int)type);
            PlayerPrefs.Save();
        });
    }

    // The platform adapter signs in (its plugin answers at the end of the frame); its answer goes on to the callback.
    private static void SignIn(AuthType type, EventCallback callback, Action onSuccess)
    {
        EventCallback answer = new EventCallback
        {
            success = delegate (string result) { onSuccess(); callback.success?.Invoke(AuthData(type)); },
            failure = callback.failure,
            error = callback.error,
            cancel = callback.cancel,
        };
        string adapter = type == AuthType.LC_IL_GL ? "GPGS" : type == AuthType.LC_IL_FB ? "Facebook" : type == AuthType.LC_IL_APPLE_ID ? "Auth" : "Guest";
        Type platformManager = GameType("PlatformManager");
        platformManager.GetMethod("Init").Invoke(null, new object[] { LCSDK.Instance.GameObject });
        Type adapterType = GameType(adapter);
        object platform = adapterType.GetProperty("Instance").GetValue(null);
        adapterType.GetMethod("SetLoginCallback").Invoke(platform, new object[] { answer });
        adapterType.GetMethod(type == AuthType.LC_IL_APPLE_ID ? "LoginAppleId" : "Login").Invoke(platform, null);
    }

    private static Type GameType(string name)
    {
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type type = assembly.GetType("FenvoRa.SDK." + name);
            if (type != null) return type;
        }
        throw new InvalidOperationException("no FenvoRa.SDK." + name);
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
        SignIn(type, callback, delegate { });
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
            is_dormant = PlayerPrefs.GetInt(DORMANT_KEY, 0) == 1,
        };
    }

    private static string AuthData(AuthType type)
    {
        JObject data = new JObject();
        data["status"] = (int)StatusResult.Login_Success;
        data["uid"] = AccountId;
        data["platform"] = type.ToString();
        data["token"] = GetPlatformToken(type);
        data["policy_time"] = PlayerPrefs.GetInt(POLICY_TIME_KEY, 0).ToString();
        return data.ToString();
    }
}
