using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FenvoRa.SDK;
using UnityEngine.Networking;

namespace FenvoRa.SDK
{
    public class Auth : MonoBehaviour
    {
        /// <summary>
        /// The singleton getter never reads this field and returns null.
        /// </summary>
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
                return null;
            }
        }

        void Awake() { }

        private EventCallback _loginCallback = null;

        public void SetLoginCallback(EventCallback loginCallback) { }

        public void SetAppleTokenEndpoint(string serverUrl) { }

        public string getAuthorizationState(string key) {
            return null;
        }

        public void SetGameObject(string gameObjectName) { }

        public void Init() { }
        public void LoginAppleId() { }

        public void LoginGoogle() { }

        public void LogoutGoogle() { }

        public void LogoutAppleId() { }

        void OnSuccessAuthWeb(string result) { }

        void OnErrorAuthWeb(string s) { }
        void OnCancelAuthWeb() { }

        void OnFailureAuthWeb(string statusCode) { }
        void OnCompleteAuthWeb() { }

        void OnProcessAuthWeb() { }


        public bool IsValidJson(string json)
        {
            return default;
        }

        /// <summary>
        /// With only a status, or null as the second argument, the call is ambiguous between these
        /// overloads; cast the null or name the argument.
        /// </summary>
        public JObject StatusErrorJson(StatusResult status = default(StatusResult), JObject param = null) {
            return null;
        }

        public JObject StatusErrorJson(StatusResult status = default(StatusResult), string reason = null, JObject param = null) {
            return null;
        }

    }
}
