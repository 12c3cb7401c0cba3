using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine.Purchasing;

public partial class APIConnecter : Singleton<APIConnecter>
{
    public static string uid = string.Empty;

    public void Check(Action<ServerState> callback)
    {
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

        APIConnecter.uid = loginData.uid;
        Service.Instance.Account.UserIdentifier = loginData.uid;
        Service.Instance.User.Level = 1 + ExtendUsed(AbilityExtend.Level);

        callback?.Invoke(ServerState.Success);
    }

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
    }

    public void Invoice(Product product, string orderID, string receipt, Action<ServerState> callback)
    {
        callback?.Invoke(ServerState.Success);
    }

    public void InvoiceClear(string orderID)
    {
    }

    public void SetRank(string name, int score, Action<ServerState> callback)
    {
        callback?.Invoke(ServerState.Success);
    }

    public void GetRank(Action<ServerState, RankResultData> callback)
    {
        var rankResult = new RankResultData();

        callback?.Invoke(ServerState.Success, rankResult);
    }

    private IEnumerator GetResponseText(Action<bool, string> callback, string data)
    {
        yield return null;
    }

    public static string GetConnectPrefs(LoginPlatform platform)
    {
        return $"Pref-Connect-{platform.ToString()}";
    }

    public void GetServerTime(Action<ServerState, DateTime> callback)
    {
        callback?.Invoke(ServerState.Success, DateTime.Now);
    }

    public void StartCheckVersionProcess(Action<bool>callback) => StartCoroutine(CoStartCheckVersionProcess(callback));

    private IEnumerator CoApiProcess(string url, Action<string> callback)
    {
        yield return null;
    }

    private IEnumerator CoStartCheckVersionProcess(Action<bool> callback)
    {
        yield return null;

        // Check sets versionExpire to 0 while this version is still served.
        callback?.Invoke(LocalDataManager.Instance.LoginData.versionExpire == 0);
    }

    #region Server stand-in: what the server is sent is kept in a file on this device and given back

    static readonly object serverSaveLock = new object();

    static string ServerSavePath
    {
        get { return System.IO.Path.Combine(Application.persistentDataPath, "server-save.json"); }
    }

    // Date strings stay strings, so they come back exactly as they were sent.
    static JObject ParseServerSave(string json)
    {
        return JsonConvert.DeserializeObject<JObject>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
    }

    static JToken ReadServerSave(string key)
    {
        lock (serverSaveLock)
        {
            if (!System.IO.File.Exists(ServerSavePath))
                return null;
            return ParseServerSave(System.IO.File.ReadAllText(ServerSavePath))[key];
        }
    }

    static void WriteServerSave(string key, JToken value)
    {
        lock (serverSaveLock)
        {
            JObject save = System.IO.File.Exists(ServerSavePath) ? ParseServerSave(System.IO.File.ReadAllText(ServerSavePath)) : new JObject();
            save[key] = value;
            System.IO.File.WriteAllText(ServerSavePath, save.ToString());
        }
    }

    /// <summary>
    /// Gives back the last saved state. An account the server has no state for yet starts from the
    /// save kept on the device, answered as UserDataNotFound.
    /// </summary>
    public void LoadServerData(ServerDataRequestBody body, Action<ServerState> callback)
    {
        JToken saved = ReadServerSave("data");
        ServerState result;
        if (saved != null)
        {
            result = saved.ToObject<ServerState>();
            result.code = ServerState.Success.code;
        }
        else
        {
            SaveData local = DataManager.instance.saveData;
            result = new ServerState
            {
                code = ServerState.UserDataNotFound.code,
                day = local.day,
                money = local.money,
                airTankLevel = local.harpoonAirLevel,
                harpoonLevelDic = new System.Collections.Generic.Dictionary<int, int>(),
                currentStageName = ((Global.StageNameEnum)0).ToString(),
                firstPlay = true
            };
        }
        // Nothing is resent by this server; the collection timestamps come back as they were sent.
        result.resendDataArray = new ResendData[0];
        result.collectionTimestamps = result.collectionInfo_TimestampList;
        Log("LoadServerData " + result);
        callback?.Invoke(result);
    }

    public void SaveServerData(ServerSaveRequestBody body, E.SaveType type)
    {
        WriteServerSave("data", JToken.FromObject(body));
        Log("SaveServerData " + type + " day " + body.day + " money " + body.money);
    }

    public void SaveFishingTime(FishingTimeSaveRequestBody body)
    {
        WriteServerSave("fishingTime", JToken.FromObject(body));
    }

    /// <summary>
    /// Returns null when no fishing time was saved yet.
    /// </summary>
    public FishingTimeSaveRequestBody LoadFishingTime(FishingTimeLoadRequestBody body)
    {
        JToken saved = ReadServerSave("fishingTime");
        return saved == null ? null : saved.ToObject<FishingTimeSaveRequestBody>();
    }

    /// <summary>
    /// Hands the server's copy of the save table to DBManager.syncStr (hex of its Base64 text; empty
    /// when the server has none).
    /// </summary>
    public static void SyncServerSave()
    {
        JToken saved = ReadServerSave("saveTable");
        DBManager.syncStr = saved == null ? "" : (string)saved;
        DBManager.IsDone = true;
        Log("SyncServerSave " + DBManager.syncStr.Length);
    }

    /// <summary>
    /// Keeps the local save table on the server, as hex of its Base64 text.
    /// </summary>
    public static void SaveServerSave()
    {
        string base64 = DBManager.GetJsonWithSaveTable();
        WriteServerSave("saveTable", Convert.ToHexString(System.Text.Encoding.ASCII.GetBytes(base64)));
        DBManager.IsDone = true;
        Log("SaveServerSave " + base64.Length);
    }

    /// <summary>
    /// After a sync: the saved fishing and time-out reward times.
    /// </summary>
    public static void GetRaderData()
    {
        DateTime lastFishing = Global.LoadFishingTime();
        Log("GetRaderData last fishing " + lastFishing.ToString("o"));
    }

    /// <summary>
    /// After a sync: the player's saved state (money, gear, harpoons...) back into Global.
    /// </summary>
    public static void GetItemSaveData()
    {
        Global.LoadServerData(delegate (ServerState result)
        {
            Log("GetItemSaveData " + result);
        });
    }

    public static void Log(string message)
    {
        Debug.Log("[server] " + message);
    }

    #endregion

    #region Account link (local accounts: the device's guest account and the platforms linked to it)

    public static Action<ServerState> onLoginCompleted;

    public static Action<ServerState> onConnectTargetDataChanged;

    public static string guest_id
    {
        get { return LocalDataManager.Instance.LoginData.uid; }
    }

    public bool isConnect;

    public ConnectData connectData;

    /// <summary>
    /// Another account that could be linked to this one; null while there is none.
    /// </summary>
    public ConnectData linkTargetData;

    public LoginPlatformState LoginPlatformState(LoginPlatform platform)
    {
        return (global::LoginPlatformState)PlayerPrefs.GetInt(GetConnectPrefs(platform), (int)global::LoginPlatformState.NoLogin);
    }

    ConnectData MakeConnectData(LoginPlatform platform)
    {
        return new ConnectData
        {
            uid = guest_id,
            guest_id = guest_id,
            is_guest = platform == LoginPlatform.Guest || platform == LoginPlatform.None,
            login_platform = platform,
            dev_model = SystemInfo.deviceModel,
            dev_name = SystemInfo.deviceName,
            gear = Global.gear,
            money = Global.money,
            loginData = LocalDataManager.Instance.LoginData
        };
    }

    /// <summary>
    /// Signs in the platform chosen at start; a guest is signed in with the device's account.
    /// </summary>
    public void LoginAccountPlatform(Action<ServerState> callback)
    {
        Login(Global.loginPlatform, guest_id, delegate (ServerState result)
        {
            isConnect = result == ServerState.Success;
            connectData = MakeConnectData(Global.loginPlatform);
            connectData.local = MakeConnectData(Global.loginPlatform);
            if (Global.loginPlatform != LoginPlatform.None && Global.loginPlatform != LoginPlatform.Guest)
                PlayerPrefs.SetInt(GetConnectPrefs(Global.loginPlatform), (int)global::LoginPlatformState.Login);
            callback?.Invoke(result);
            onLoginCompleted?.Invoke(result);
        });
    }

    public void Api_UserLinkGuestCheck(Action<ServerState> callback)
    {
        callback?.Invoke(linkTargetData != null ? ServerState.Success : ServerState.UserDataNotFound);
    }

    public void Api_CheckGuestLink(Action<ServerState, ConnectData> callback)
    {
        callback?.Invoke(linkTargetData != null ? ServerState.Success : ServerState.UserDataNotFound, linkTargetData);
    }

    /// <summary>
    /// The accounts linked with the platform: this device's account once it is linked.
    /// </summary>
    public void Api_ConnectGetList(LoginPlatform platform, Action<ServerState, System.Collections.Generic.List<ConnectData>> callback)
    {
        var list = new System.Collections.Generic.List<ConnectData>();
        if (LoginPlatformState(platform) == global::LoginPlatformState.Connect)
            list.Add(MakeConnectData(platform));
        callback?.Invoke(ServerState.Success, list);
    }

    public void LinkAccount(LoginPlatform platform, Action<ServerState, ConnectData> callback)
    {
        PlayerPrefs.SetInt(GetConnectPrefs(platform), (int)global::LoginPlatformState.Connect);
        ConnectData data = MakeConnectData(platform);
        data.connected_login_platform = platform;
        data.local = MakeConnectData(platform);
        connectData = data;
        Connect(platform, guest_id, ConnectType.Normal, delegate (ServerState result, ConnectData connected)
        {
            data.connect = connected.connect;
            callback?.Invoke(result, data);
        });
    }

    public void SetBestStageToServer()
    {
        WriteServerSave("bestStage", PlayerPrefs.GetInt("advancedStage", 0));
    }

    #endregion

    #region Infra test bed: the state and the ability extensions the server keeps

    const int EXTEND_TOTAL = 3;

    public class ExtendPreview { public int Remain; public int Total; }

    public class ExtendAdInfo { public E.AdPlace place; public override string ToString() { return "ad place " + place; } }

    static int ExtendUsed(AbilityExtend ability)
    {
        return (int?)ReadServerSave("extend" + ability) ?? 0;
    }

    /// <summary>
    /// Keeps the player's state on the server, as the game's own save sends it.
    /// </summary>
    public void SaveState(int type, Action<bool> callback)
    {
        Global.SaveServerData((E.SaveType)type);
        callback?.Invoke(ReadServerSave("data") != null);
    }

    public void LoadState(Action<ServerState> callback)
    {
        JToken saved = ReadServerSave("data");
        callback?.Invoke(saved == null ? ServerState.EMPTY : saved.ToObject<ServerState>());
    }

    public void CheckExtendAbility(AbilityExtend ability, Action<ExtendLimit, ExtendPreview> callback)
    {
        int remain = EXTEND_TOTAL - ExtendUsed(ability);
        callback?.Invoke(remain > 0 ? ExtendLimit.Success : ExtendLimit.Exceeded, new ExtendPreview { Remain = remain, Total = EXTEND_TOTAL });
    }

    /// <summary>
    /// Uses one of the extensions left; extending the level raises the user's level by one.
    /// </summary>
    public void PostExtendAbility(AbilityExtend ability, Action<ExtendLimit> callback)
    {
        CheckExtendAbility(ability, (limit, preview) =>
        {
            if (limit == ExtendLimit.Success)
            {
                WriteServerSave("extend" + ability, ExtendUsed(ability) + 1);
                if (ability == AbilityExtend.Level)
                    Service.Instance.User.Level = 1 + ExtendUsed(ability);
            }
            callback?.Invoke(limit);
        });
    }

    public void GetAdInfo(AbilityExtend ability, Action<ExtendAdInfo> callback)
    {
        callback?.Invoke(new ExtendAdInfo { place = E.AdPlace.Reward });
    }

    #endregion
}
