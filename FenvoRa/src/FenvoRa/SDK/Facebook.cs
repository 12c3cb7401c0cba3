using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FenvoRa.SDK;
using IGCore.Utilities;

namespace FenvoRa.SDK
{
    public class Facebook : MonoBehaviour
    {
        private static Facebook _Instance = null;
        /// <summary>
        /// Must match the Android activity's fully qualified name exactly.
        /// </summary>
        private const string ClassName = "com.fenvora.android.facebook.FacebookUnityActivity";
        public static Facebook Instance
        {
            get
            {
#if UNITY_ANDROID
                if (null == _Instance)
                {
                    _Instance = LCSDK.Instance.GameObject.AddComponent<Facebook>();
                }
#endif
                return _Instance;
            }
        }

        /// <summary>
        /// Holds the last sign-in payload that GetCurrentAuthData reports; null before any sign-in.
        /// </summary>
        private string currentAuthData = null;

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

        public void SetGameObject(string gameObjectName)
        {
            CallStatic("SetGameObject", gameObjectName);
        }

        public void Init()
        {
            CallStatic("SetGameObject", gameObject.name);
            CallStatic("Init");
        }

        public void Login()
        {
            CallStatic("Login");
        }

        public void Logout()
        {
            currentAuthData = null;
            CallStatic("Logout");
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
                Log.Error("Facebook:" + method + ": error - {0}", e);
            }
#endif
        }

        /// <summary>
        /// A null param logs the event without parameters.
        /// </summary>
        public void LogEvent(string eventName, Dictionary<string, object> param = null)
        {
            if (param == null)
            {
                CallStatic("LogEvent", eventName);
                return;
            }
            List<string> keys = new List<string>();
            List<string> values = new List<string>();
            foreach (KeyValuePair<string, object> pair in param)
            {
                keys.Add(pair.Key);
                values.Add(System.Convert.ToString(pair.Value));
            }
            CallStatic("LogEvent", eventName, keys.ToArray(), values.ToArray());
        }

        public void LogPurchase(string productId, string title, string description, string currency, string packageName, string purchaseToken, long purchaseTime, long priceAmountMicros)
        {
            CallStatic("LogPurchase", productId, title, description, currency, packageName, purchaseToken, purchaseTime, priceAmountMicros);
        }

        public string GetCurrentAuthData()
        {
            return currentAuthData;
        }

        void OnSignInFacebook(string result)
        {
            Log.Info(result);
            if (!IsValidJson(result) || JObject.Parse(result)["status"].Value<int>() != (int)StatusResult.Login_Success)
            {
                OnFailureFacebook(result);
                return;
            }
            JObject json = JObject.Parse(result);
            currentAuthData = json.ToString();
            LCSDK.Instance._tokens.SetString("facebook_token", json["id_token"].Value<string>());

            JObject message = new JObject();
            message["status"] = (int)StatusResult.Login_Success;
            message["message"] = "";
            message["idToken"] = json["id_token"].Value<string>();
            _loginCallback?.success?.Invoke(JsonConvert.SerializeObject(message));
        }

        void OnCancelFacebook(string e)
        {
            _loginCallback?.cancel?.Invoke();
        }

        void OnFailureFacebook(string statusCode)
        {
            _loginCallback?.failure?.Invoke(JsonConvert.SerializeObject(StatusErrorJson(StatusResult.Login_Failure, statusCode, null)));
        }

        void OnErrorFacebook(string e)
        {
            _loginCallback?.error?.Invoke(JsonConvert.SerializeObject(StatusErrorJson(StatusResult.Login_Badger_Connect, e, null)));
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
        /// With only a status, or a bare null second argument, the call is ambiguous with the
        /// overload below. Cast the null or pass a named argument.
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
