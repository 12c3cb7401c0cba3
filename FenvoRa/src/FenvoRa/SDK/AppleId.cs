using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FenvoRa.SDK;

namespace FenvoRa.SDK
{
    public class AppleId : MonoBehaviour
    {
        private static AppleId _Instance = null;
        public static AppleId Instance
        {
            get
            {
#if UNITY_IOS
                if (null == _Instance)
                {
                    _Instance = LCSDK.Instance.GameObject.AddComponent<AppleId>();
                }
#endif
                return _Instance;
            }
        }

        private string currentAuthData = null;

        // Sign in with Apple is native on iOS only; on Android the Apple sign-in goes through Auth's web sign-in.
        void Awake()
        {
            if (Application.isPlaying)
            {
                GameObject.DontDestroyOnLoad(this.gameObject);
            }
#if UNITY_IOS
            _Instance = this;
#endif
        }

        private EventCallback _loginCallback = null;

        public void SetLoginCallback(EventCallback loginCallback)
        {
            _loginCallback = loginCallback;
        }

        public void SetGameObject(string gameObjectName)
        {
            return;
        }

        public void Init()
        {
            return;
        }
        public void Login()
        {
            return;
        }

        public void Logout()
        {
            currentAuthData = null;
        }

        public string GetCurrentAuthData()
        {
            return currentAuthData;
        }

        public bool AvailableCheck()
        {
#if UNITY_IOS
            return true;
#else
            return false;
#endif
        }

        void OnSignInAppleId(string result)
        {
            if (!IsValidJson(result))
            {
                OnFailureAppleId(result);
                return;
            }
            currentAuthData = result;
            JObject message = new JObject();
            message["status"] = (int)StatusResult.Login_Success;
            message["message"] = "";
            message["idToken"] = JObject.Parse(result)["id_token"];
            _loginCallback?.success?.Invoke(JsonConvert.SerializeObject(message));
        }

        void OnFailureAppleId(string statusCode)
        {
            _loginCallback?.failure?.Invoke(JsonConvert.SerializeObject(StatusErrorJson(StatusResult.Login_Failure, statusCode, null)));
        }

        void OnErrorAppleId(string e)
        {
            _loginCallback?.error?.Invoke(JsonConvert.SerializeObject(StatusErrorJson(StatusResult.Login_Badger_Connect, e, null)));
        }

        /// <summary>
        /// Only a validity check; callers still do their own parsing.
        /// </summary>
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
        /// With only a status argument, or a bare null second argument, a call matches both
        /// overloads and will not compile. Cast the null to JObject or string, or use a named
        /// argument.
        /// </summary>
        public JObject StatusErrorJson(StatusResult status = default(StatusResult), JObject param = null) {
            return StatusErrorJson(status, (string)null, param);
        }

        /// <summary>
        /// Adds a reason string to the error; the param JObject stays optional.
        /// </summary>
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
