// Stand-in for the game's server (no server here): the calls the game makes through APIConnecter are answered
// on this device. What the server is sent is kept in server-save.json under persistentDataPath and given back;
// accounts, ranks, notices and the infra test bed's state are kept there too. The game project compiles this
// file into its own partial APIConnecter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine.Purchasing;

public partial class APIConnecter
{
    #region Server stand-in: what the server is sent is kept in a file on this device and given back

    static readonly object serverSaveLock = new object();

    static string ServerSavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "server-save.json"); }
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
            if (!File.Exists(ServerSavePath))
                return null;
            return ParseServerSave(File.ReadAllText(ServerSavePath))[key];
        }
    }

    static void WriteServerSave(string key, JToken value)
    {
        lock (serverSaveLock)
        {
            JObject save = File.Exists(ServerSavePath) ? ParseServerSave(File.ReadAllText(ServerSavePath)) : new JObject();
            save[key] = value;
            File.WriteAllText(ServerSavePath, save.ToString());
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
                harpoonLevelDic = new Dictionary<int, int>(),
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
    /// Signs in the chosen platform (through its own sign-in when it is not the one signed in), then
    /// the game server; a guest is signed in with the device's account.
    /// </summary>
    public void LoginAccountPlatform(Action<ServerState> callback)
    {
        if (Global.loginPlatform != LoginPlatform.None && Global.loginPlatform != LoginPlatform.Guest && !LoginManager.Instance.IsLogin(Global.loginPlatform))
        {
            LoginManager.Instance.Login(Global.loginPlatform, delegate (bool isLogin, string authData)
            {
                if (isLogin)
                    LoginAccountPlatform(callback);
                else
                {
                    callback?.Invoke(ServerState.ServerFail);
                    onLoginCompleted?.Invoke(ServerState.ServerFail);
                }
            });
            return;
        }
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
    public void Api_ConnectGetList(LoginPlatform platform, Action<ServerState, List<ConnectData>> callback)
    {
        var list = new List<ConnectData>();
        if (LoginPlatformState(platform) == global::LoginPlatformState.Connect)
            list.Add(MakeConnectData(platform));
        callback?.Invoke(ServerState.Success, list);
    }

    /// <summary>
    /// Signs in to the platform (beside the account signed in) and links it to this account.
    /// </summary>
    public void LinkAccount(LoginPlatform platform, Action<ServerState, ConnectData> callback)
    {
        LoginManager.Instance.Connect(platform, delegate (LcpResult signIn, string authData)
        {
            if (signIn == LcpResult.Success)
                LinkSignedIn(platform, callback);
            else
                callback?.Invoke(ServerState.ServerFail, MakeConnectData(platform));
        });
    }

    void LinkSignedIn(LoginPlatform platform, Action<ServerState, ConnectData> callback)
    {
        PlayerPrefs.SetInt(GetConnectPrefs(platform), (int)global::LoginPlatformState.Connect);
        ConnectData data = MakeConnectData(platform);
        data.connected_login_platform = platform;
        data.local = MakeConnectData(platform);
        connectData = data;
        linkTargetData = LinkedSave(platform);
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

    #region Ranking and notices (the server stand-in's file)

    /// <summary>
    /// Keeps the player's best score under the account id.
    /// </summary>
    void SaveRank(string name, int score)
    {
        JObject ranks = (ReadServerSave("ranks") as JObject) ?? new JObject();
        JToken mine = ranks[guest_id];
        if (mine == null || (int)mine["score"] < score)
            ranks[guest_id] = new JObject { ["name"] = name, ["score"] = score };
        WriteServerSave("ranks", ranks);
        Log("SetRank " + name + " " + score);
    }

    /// <summary>
    /// The scores sent so far, best first; the player's own entry is myRank.
    /// </summary>
    RankResultData LoadRank()
    {
        JObject ranks = (ReadServerSave("ranks") as JObject) ?? new JObject();
        var ordered = new List<JProperty>(ranks.Properties());
        ordered.Sort((a, b) => ((int)b.Value["score"]).CompareTo((int)a.Value["score"]));
        var result = new RankResultData { topRank = new RankData[ordered.Count] };
        for (int i = 0; i < ordered.Count; i++)
        {
            result.topRank[i] = new RankData { name = (string)ordered[i].Value["name"], score = (int)ordered[i].Value["score"], rank = i + 1, percent = (i + 1) * 100f / ordered.Count };
            if (ordered[i].Name == guest_id)
                result.myRank = result.topRank[i];
        }
        return result;
    }

    /// <summary>
    /// The notices and coupons the server holds: a file "notices.json" under persistentDataPath,
    /// {"notices": [notice...], "coupons": {"CODE": {"type": "Gold", "amount": 100}}}, written by
    /// whoever runs the server. Used coupons are kept in the server's save.
    /// </summary>
    public static class User
    {
        static JObject Notices()
        {
            string path = Path.Combine(Application.persistentDataPath, "notices.json");
            return File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
        }

        public static void NoticeInfo(Action<JArray> callback)
        {
            JArray notices = (Notices()["notices"] as JArray) ?? new JArray();
            Log("NoticeInfo " + notices.Count);
            callback?.Invoke(notices);
        }

        /// <summary>
        /// A known, unused coupon answers its reward and is used up; anything else answers the
        /// refusal: "empty", "invalid" or "used".
        /// </summary>
        public static void Coupon(string code, Action<string> callback, Action<string> error)
        {
            code = (code ?? "").Trim();
            JArray used = (ReadServerSave("usedCoupons") as JArray) ?? new JArray();
            JToken reward = code.Length == 0 ? null : Notices()["coupons"]?[code];
            string refusal = code.Length == 0 ? "empty" : reward == null ? "invalid" : used.Any(x => (string)x == code) ? "used" : null;
            Log("Coupon " + code + " " + (refusal ?? "ok"));
            if (refusal != null)
            {
                error?.Invoke(new JObject { ["result"] = refusal }.ToString());
                return;
            }
            used.Add(code);
            WriteServerSave("usedCoupons", used);
            callback?.Invoke(new JObject { ["result"] = "ok", ["reward"] = reward }.ToString());
        }
    }

    #endregion

    #region Saves of linked accounts (the server stand-in's file: "accounts", a save per platform)

    /// <summary>
    /// The save the platform's account already holds on the server; with none, this device's save
    /// becomes the account's and null is returned.
    /// </summary>
    ConnectData LinkedSave(LoginPlatform platform)
    {
        JObject accounts = (ReadServerSave("accounts") as JObject) ?? new JObject();
        JToken save = accounts[platform.ToString()];
        if (save == null)
        {
            if (ReadServerSave("data") == null)
                Global.SaveServerData(E.SaveType.All);
            accounts[platform.ToString()] = ReadServerSave("data");
            WriteServerSave("accounts", accounts);
            return null;
        }
        ConnectData target = new ConnectData
        {
            uid = guest_id,
            login_platform = platform,
            connected_login_platform = platform,
            money = (int?)save["money"] ?? 0,
            gear = (int?)save["gear"] ?? 0,
            PlayTime = (int?)save["day"] ?? 0,
            dev_model = platform.ToString(),
        };
        target.local = target;
        Log("LinkAccount " + platform + " holds a save: " + target.GetString());
        return target;
    }

    /// <summary>
    /// Settles a link clash: ChooseCurrent gives the linked account this device's save;
    /// ChooseTarget makes the account's save the one in use and loads it.
    /// </summary>
    public void ChooseConnectData(ConnectType type, Action<ServerState> callback)
    {
        LoginPlatform platform = linkTargetData.login_platform;
        JObject accounts = (ReadServerSave("accounts") as JObject) ?? new JObject();
        linkTargetData = null;
        if (type == ConnectType.ChooseCurrent)
        {
            Global.SaveServerData(E.SaveType.All);
            accounts[platform.ToString()] = ReadServerSave("data");
            WriteServerSave("accounts", accounts);
            Log("ChooseConnectData current");
            callback?.Invoke(ServerState.Success);
            return;
        }
        WriteServerSave("data", accounts[platform.ToString()]);
        Log("ChooseConnectData " + platform);
        Global.LoadServerData(delegate (ServerState result)
        {
            callback?.Invoke(result);
            onConnectTargetDataChanged?.Invoke(result);
        });
    }

    #endregion
}
