using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using Newtonsoft.Json;
using UnityEngine.Purchasing;

public partial class APIConnecter : Singleton<APIConnecter>
{
    public static string uid = string.Empty;

    /// <summary>
    /// Reports Success at once, so the callback runs before this method returns.
    /// </summary>
    public void Check(Action<ServerState> callback)
    {
        // Zeroing versionExpire is what makes the later version check pass, since
        // CoStartCheckVersionProcess compares it with 0.
        LocalDataManager.Instance.LoginData.versionExpire = 0;

        callback?.Invoke(ServerState.Success);
    }


    public void Login(LoginPlatform platform, string token, Action<ServerState> callback)
    {
        var loginData = new LoginData
        {
            platform = (int)platform,
            token = token,
            uid = LocalDataManager.Instance.LoginData.uid,
            versionExpire = LocalDataManager.Instance.LoginData.versionExpire,
            currentGid = LocalDataManager.Instance.LoginData.currentGid,
            currentSid = LocalDataManager.Instance.LoginData.currentSid,
            currentPid = LocalDataManager.Instance.LoginData.currentPid
        };

        // The static uid comes from the saved login data, not from the token passed in.
        APIConnecter.uid = loginData.uid;
        Service.Instance.Account.UserIdentifier = loginData.uid;
        // Level starts at 1 and each Level extension used adds one; for example, 2 used gives
        // level 3.
        Service.Instance.User.Level = 1 + ExtendUsed(AbilityExtend.Level);

        callback?.Invoke(ServerState.Success);
    }

    /// <summary>
    /// Builds the connect payload from the saved login data plus the given platform and token. The
    /// callback gets it synchronously.
    /// </summary>
    public void Connect(LoginPlatform platform, string token, ConnectType connectType, Action<ServerState, ConnectData> callback)
    {
        var loginData = new LoginData
        {
            platform = (int)platform,
            token = token,
            uid = LocalDataManager.Instance.LoginData.uid,
            versionExpire = LocalDataManager.Instance.LoginData.versionExpire,
            currentGid = LocalDataManager.Instance.LoginData.currentGid,
            currentSid = LocalDataManager.Instance.LoginData.currentSid,
            currentPid = LocalDataManager.Instance.LoginData.currentPid
        };

        var connectData = new ConnectData
        {
            connect = (int)connectType,
            loginData = loginData
        };

        callback?.Invoke(ServerState.Success , connectData);
    }

    public void SaveData(Action<ServerState> callback)
    {
        callback?.Invoke(ServerState.Success);
    }

    public void LoadData(Action<ServerState> callback, bool isForce = false)
    {
        if (isForce)
        {
            callback?.Invoke(ServerState.Success);
        }
        else
        {
            callback?.Invoke(ServerState.Success);
        }
    }

    public void Invoice(Product product, string orderID, string receipt, Action<ServerState> callback)
    {
        callback?.Invoke(ServerState.Success);
    }

    public void InvoiceClear(string orderID)
    {
    }

    /// <summary>
    /// The rank is saved before the callback, so a GetRank made inside the callback already sees
    /// it.
    /// </summary>
    public void SetRank(string name, int score, Action<ServerState> callback)
    {
        SaveRank(name, score);
        callback?.Invoke(ServerState.Success);
    }

    public void GetRank(Action<ServerState, RankResultData> callback)
    {
        var rankResult = LoadRank();

        callback?.Invoke(ServerState.Success, rankResult);
    }

    private IEnumerator GetResponseText(Action<bool, string> callback, string data)
    {
        yield return null;
    }

    /// <summary>
    /// The key is "Pref-Connect-" followed by the platform enum member's name.
    /// </summary>
    public static string GetConnectPrefs(LoginPlatform platform)
    {
        return $"Pref-Connect-{platform.ToString()}";
    }

    public void GetServerTime(Action<ServerState, DateTime> callback)
    {
        // The time given is the device's local clock.
        callback?.Invoke(ServerState.Success, DateTime.Now);
    }

    /// <summary>
    /// The callback never runs on the calling frame, because the coroutine yields once before it.
    /// </summary>
    public void StartCheckVersionProcess(Action<bool>callback) => StartCoroutine(CoStartCheckVersionProcess(callback));

    private IEnumerator CoApiProcess(string url, Action<string> callback)
    {
        yield return null;
    }

    private IEnumerator CoStartCheckVersionProcess(Action<bool> callback)
    {
        // This wait puts the callback on the next frame.
        yield return null;

        // Check sets versionExpire to 0 while this version is still served.
        callback?.Invoke(LocalDataManager.Instance.LoginData.versionExpire == 0);
    }
}
