using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FenvoRa.SDK;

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
                return null;
            }
        }

        /// <summary>
        /// Holds the last sign-in payload that GetCurrentAuthData reports; null before any sign-in.
        /// </summary>
        private string currentAuthData = null;

        void Awake() { }

        private EventCallback _loginCallback = null;

        public void SetLoginCallback(EventCallback loginCallback) { }

        public void SetGameObject(string gameObjectName) { }

        public void Init() { }
        public void Login() { }

        public void Logout() { }

        /// <summary>
        /// A null param logs the event without parameters.
        /// </summary>
        public void LogEvent(string eventName, Dictionary<string, object> param = null) { }

        public void LogPurchase(string productId, string title, string description, string currency, string packageName, string purchaseToken, long purchaseTime, long priceAmountMicros) { }

        public string GetCurrentAuthData()
        {
            return null;
        }

        void OnSignInFacebook(string result) { }

        void OnCancelFacebook(string e) { }

        void OnFailureFacebook(string statusCode) { }

        void OnErrorFacebook(string e) { }

        public bool IsValidJson(string json)
        {
            return default;
        }

        /// <summary>
        /// With only a status, or a bare null second argument, the call is ambiguous with the
        /// overload below. Cast the null or pass a named argument.
        /// </summary>
        public JObject StatusErrorJson(StatusResult status = default(StatusResult), JObject param = null) {
            return null;
        }

        public JObject StatusErrorJson(StatusResult status = default(StatusResult), string reason = null, JObject param = null) {
            return null;
        }
    }
}
