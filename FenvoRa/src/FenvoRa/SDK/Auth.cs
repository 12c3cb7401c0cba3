using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FenvoRa.SDK;
using UnityEngine.Networking;
using IGCore.Utilities;

namespace FenvoRa.SDK
{
    public class Auth : MonoBehaviour
    {
        private static Auth _Instance = null;
        /// <summary>
        /// Key for the stored Google authorization state. Changing it stops any state saved under
        /// the old key from being found.
        /// </summary>
        private const string AUTH_STATE_GOOGLE = "__auth_state_google";
        /// <summary>
        /// Key for the Apple authorization state; it must stay distinct from the Google key so the
        /// two flows never share state.
        /// </summary>
        private const string AUTH_STATE_APPLE = "__auth_state_apple";
        /// <summary>
        /// Fully qualified Java class name of the Android side. It must match that class exactly or
        /// native lookups fail.
        /// </summary>
        private const string ClassName = "com.fenvora.android.auth.AuthUnityActivity";
        public static Auth Instance
        {
            get
            {
#if UNITY_ANDROID
                if (null == _Instance)
                {
                    _Instance = LCSDK.Instance.GameObject.AddComponent<Auth>();
                }
#endif
                return _Instance;
            }
        }

        void Awake()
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

        private EventCallback _loginCallback = null;

        public void SetLoginCallback(EventCallback loginCallback)
        {
            _loginCallback = loginCallback;
        }

        public void SetAppleTokenEndpoint(string serverUrl)
        {
            CallStatic("SetAppleTokenEndpoint", serverUrl);
        }

        public string getAuthorizationState(string key) {
#if UNITY_ANDROID
            try
            {
                return new AndroidJavaClass(ClassName).CallStatic<string>("getAuthorizationState", key);
            }
            catch (System.Exception e)
            {
                Log.Error("Auth:getAuthorizationState: error - {0}", e);
            }
#endif
            return null;
        }

        public void SetGameObject(string gameObjectName)
        {
            CallStatic("SetGameObject", gameObjectName);
        }

        public void Init()
        {
            CallStatic("SetGameObject", gameObject.name);
            CallStatic("Init");
        }

        public void LoginAppleId()
        {
            PlatformManager.NewAuthState(AuthType.LC_IL_APPLE_ID);
            CallStatic("LoginAppleId");
        }

        public void LoginGoogle()
        {
            PlatformManager.NewAuthState(AuthType.LC_IL_GL);
            CallStatic("LoginGoogle");
        }

        public void LogoutGoogle()
        {
            CallStatic("LogoutGoogle");
        }

        public void LogoutAppleId()
        {
            CallStatic("LogoutAppleId");
        }

        private void CallStatic(string method, params object[] args)
        {
#if UNITY_ANDROID
            AndroidJavaClass ajc = new AndroidJavaClass(ClassName);
            try
            {
                ajc.CallStatic(method, args);
            }
            catch (System.Exception e)
            {
                Log.Error("Auth:" + method + ": error - {0}", e);
            }
#endif
        }

        void OnSuccessAuthWeb(string result)
        {
            Log.Info(result);
            if (!IsValidJson(result) || JObject.Parse(result)["status"].Value<int>() != (int)StatusResult.Login_Success)
            {
                OnFailureAuthWeb(result);
                return;
            }
            JObject json = JObject.Parse(result);
            JObject message = new JObject();
            message["status"] = (int)StatusResult.Login_Success;
            message["message"] = "";
            message["idToken"] = json["id_token"].Value<string>();
            _loginCallback?.success?.Invoke(JsonConvert.SerializeObject(message));
        }

        void OnErrorAuthWeb(string s)
        {
            _loginCallback?.error?.Invoke(JsonConvert.SerializeObject(StatusErrorJson(StatusResult.Login_Badger_Connect, s, null)));
        }
        void OnCancelAuthWeb()
        {
            _loginCallback?.cancel?.Invoke();
        }

        void OnFailureAuthWeb(string statusCode)
        {
            _loginCallback?.failure?.Invoke(JsonConvert.SerializeObject(StatusErrorJson(StatusResult.Login_Failure, statusCode, null)));
        }
        void OnCompleteAuthWeb()
        {
            _loginCallback?.complete?.Invoke();
        }

        void OnProcessAuthWeb()
        {
            _loginCallback?.process?.Invoke();
        }


        public bool IsValidJson(string json)
        {
            try
            {
                JObject.Parse(json);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// With only a status, or null as the second argument, the call is ambiguous between these
        /// overloads; cast the null or name the argument.
        /// </summary>
        public JObject StatusErrorJson(StatusResult status = default(StatusResult), JObject param = null) {
            return StatusErrorJson(status, (string)null, param);
        }

        public JObject StatusErrorJson(StatusResult status = default(StatusResult), string reason = null, JObject param = null) {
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
