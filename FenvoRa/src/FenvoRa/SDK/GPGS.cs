using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using IGCore.Utilities;
using IGCore.IGInput;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenvoRa.SDK
{
    public class GPGS : MonoBehaviour
    {
        private static GPGS _Instance = null;

        public static GPGS Instance
        {
            get
            {
#if UNITY_ANDROID
                if (null == _Instance)
                {
                    _Instance = LCSDK.Instance.GameObject.AddComponent<GPGS>();
                }
#endif
                return _Instance;
            }
        }

        private const string ClassName = "com.fenvora.android.gpgs.GpgsUnityActivity";

        private string currentAuthData;
        private EventCallback _loginCallback;

        private void Awake()
        {
            if (Application.isPlaying)
            {
                GameObject.DontDestroyOnLoad(this.gameObject);
            }
#if UNITY_ANDROID
            if (null != (_Instance as Object))
            {
                Destroy(this.gameObject);
            }
            else
            {
                _Instance = this;
            }
#endif
        }

        public void SetLoginCallback(EventCallback loginCallback)
        {
            _loginCallback = loginCallback;
        }

        public void SetGameObject(string gameObjectName)
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    ajc.CallStatic("SetGameObject", gameObjectName);
                }
                catch (System.Exception e)
                {
                    Log.Error("GPGS:SetGameObject: error - {0}", e);
                }
            }
#else
            return;
#endif
        }
        public void Init()
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    ajc.CallStatic("SetGameObject", gameObject.name);

                    ajc.CallStatic("SetLoginListener");
                }
                catch (System.Exception e)
                {
                    Log.Error("GPGS:Initialize: error - {0}", e);
                }
            }
#else
            return;
#endif
        }

        public void Login()
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    string oauthChunks = "";

                    if (LCSDK.Instance != null && LCSDK.Instance._tokens != null)
                    {
                        if (LCSDK.Instance._tokens.GetString("gpgs_oauth") != null)
                        {
                            if (IsValidJson(LCSDK.Instance._tokens.GetString("gpgs_oauth")))
                            {
                                // gpgs_oauth
                                string gpgs_oauth = LCSDK.Instance._tokens.GetString("gpgs_oauth");
                                int cursor = 0;

                                while (true)
                                {
                                    if (cursor + 1000 < gpgs_oauth.Length)
                                    {
                                        oauthChunks += gpgs_oauth.Substring(cursor, 1000) + ";";
                                        cursor += 1000;
                                        continue;
                                    }

                                    oauthChunks += gpgs_oauth.Substring(cursor, gpgs_oauth.Length - cursor);
                                    break;
                                }
                            }
                        }
                    }

                    ajc.CallStatic("Login", oauthChunks);
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#else
            return;
#endif
        }

        public void Logout()
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    ajc.CallStatic("Logout");
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#else
            return;
#endif
        }

        public void IdToken()
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    ajc.CallStatic("idToken");
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#else
            return;
#endif
        }

        public bool IsAuthenticated()
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    return ajc.CallStatic<bool>("IsAuthenticated");
                }
                catch (System.Exception e)
                {
                    Log.Error("IsAuthenticated Exception " + e.ToString());
                }
            }
            return false;
#else
            return false;
#endif
        }

        public bool IsExpired()
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    return ajc.CallStatic<bool>("IsExpired");
                }
                catch (System.Exception e)
                {
                    Log.Error("IsExpired Exception " + e.ToString());
                }
            }
            return false;
#else
            return false;
#endif
        }

        public string GetAccountId()
        {
            string accountId = "";

#if UNITY_ANDROID

            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    accountId = ajc.CallStatic<string>("AccountId");
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#endif
            return accountId;
        }

        public string GetAccountName()
        {
            string accountName = "";

#if UNITY_ANDROID

            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    accountName = ajc.CallStatic<string>("AccountName");
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#endif
            return accountName;
        }

        public string GetAccountEmail()
        {
            string accountEmail = "";

#if UNITY_ANDROID

            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    accountEmail = ajc.CallStatic<string>("AccountEmail");
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#endif
            return accountEmail;
        }

        public string GetPlayGameName()
        {
            string playGameName = "";

#if UNITY_ANDROID

            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    playGameName = ajc.CallStatic<string>("PlayGameName");
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#endif
            return playGameName;
        }

        public string GetPlayGameId()
        {
            string playGameId = "";

#if UNITY_ANDROID

            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    playGameId = ajc.CallStatic<string>("PlayGameId");
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#endif
            return playGameId;
        }

        public void AchievementShow()
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    ajc.CallStatic("ShowAchievement");
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#else
            return;
#endif
        }

        public void AchievementIncrease(string name, int value)
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    ajc.CallStatic("ShowAchievementIncrease", new object[] { name, value });
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#else
            return;
#endif
        }

        public void AchievementUnlock(string name)
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    ajc.CallStatic("ShowAchievementUnlock", new object[] { name });
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#else
            return;
#endif
        }

        public void LeaderboardShowAll()
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    ajc.CallStatic("ShowLeaderboardAll");
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#else
            return;
#endif
        }

        public void LeaderboardShow(string name)
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    ajc.CallStatic("ShowLeaderboard", new object[] { name });
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#else
            return;
#endif
        }

        public void LeaderboardScore(string name, int value)
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            if (null != ajc)
            {
                try
                {
                    ajc.CallStatic("ShowLeaderboardScore", new object[] { name, value });
                }
                catch (System.Exception e)
                {
                    Log.Error("Exception " + e.ToString());
                }
            }
#else
            return;
#endif
        }

        public string GetCurrentAuthData()
        {
            return currentAuthData;
        }

        private void OnSignIn(string result)
        {
#if UNITY_ANDROID
            Log.Info(result);
            bool isOnSignIn = false;

            try
            {
                JObject json = JObject.Parse(result);

                if (null != json)
                {
                    switch (json["status"].Value<int>())
                    {
                        case (int)StatusResult.Login_Success:
                            currentAuthData = json.ToString();
                            LCSDK.Instance._tokens.SetString("status", json["status"].Value<int>().ToString());
                            LCSDK.Instance._tokens.SetString("id_token", json["id_token"].Value<string>());
                            LCSDK.Instance._tokens.SetString("gpgs_oauth", JsonConvert.SerializeObject(json["server_auth_info"]));
                            isOnSignIn = true;
                            break;
                        case (int)StatusResult.Already_Login_Success:
                            currentAuthData = json.ToString();
                            LCSDK.Instance._tokens.SetString("status", json["status"].Value<int>().ToString());
                            isOnSignIn = true;
                            break;
                        case (int)StatusResult.JWT_Expired:
                            Login();
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {
                Log.Error("OnSignIn json parsing error!");
            }

            if (isOnSignIn)
            {
                JObject message = new JObject();
                message["status"] = (int)StatusResult.Login_Success;
                message["message"] = "";
                message["idToken"] = JObject.Parse(GetCurrentAuthData())["id_token"].Value<string>();

                if (_loginCallback != null)
                {
                    _loginCallback.success?.Invoke(JsonConvert.SerializeObject(message));
                }
            }
#else
            return;
#endif
        }

        private void OnFailure(string statusCode)
        {
#if UNITY_ANDROID
            JObject message = new JObject();
            message["status"] = (int)StatusResult.Login_Failure;
            message["message"] = statusCode;
            message["idToken"] = "";

            if (_loginCallback != null)
            {
                _loginCallback.failure?.Invoke(JsonConvert.SerializeObject(message));
            }
#else
            return;
#endif
        }

        private void OnError(string e)
        {
#if UNITY_ANDROID
            JObject message = new JObject();
            message["status"] = (int)StatusResult.Login_Badger_Connect;
            message["message"] = e;
            message["idToken"] = "";

            if (_loginCallback != null)
            {
                _loginCallback.error?.Invoke(JsonConvert.SerializeObject(message));
            }
#else
            return;
#endif
        }

        public bool IsValidJson(string json)
        {
            try
            {
                JObject w = JObject.Parse(json);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public JObject StatusErrorJson(StatusResult status = StatusResult.Login_Success, JObject param = null)
        {
            if (param == null)
            {
                param = new JObject();
            }
            param["status"] = (int)status;

            return param;
        }

        public JObject StatusErrorJson(StatusResult status = StatusResult.Login_Success, string reason = null, JObject param = null)
        {
            if (param == null)
            {
                param = new JObject();
            }
            param["status"] = (int)status;
            
            if (!string.IsNullOrEmpty(reason))
            {
                param["reason"] = reason;
            }

            return param;
        }
    }
}
