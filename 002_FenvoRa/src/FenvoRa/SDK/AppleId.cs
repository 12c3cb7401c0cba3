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
                return null;
            }
        }

        private string currentAuthData = null;

        void Awake() { }

        private EventCallback _loginCallback = null;

        public void SetLoginCallback(EventCallback loginCallback) { }

        public void SetGameObject(string gameObjectName) { }

        public void Init() { }
        public void Login() { }

        public void Logout() { }

        public string GetCurrentAuthData()
        {
            return null;
        }

        public bool AvailableCheck()
        {
            return default;
        }

        void OnSignInAppleId(string result) { }

        void OnFailureAppleId(string statusCode) { }

        void OnErrorAppleId(string e) { }

        /// <summary>
        /// Only a validity check; callers still do their own parsing.
        /// </summary>
        public bool IsValidJson(string json)
        {
            return default;
        }

        /// <summary>
        /// With only a status argument, or a bare null second argument, a call matches both
        /// overloads and will not compile. Cast the null to JObject or string, or use a named
        /// argument.
        /// </summary>
        public JObject StatusErrorJson(StatusResult status = default(StatusResult), JObject param = null) {
            return null;
        }

        /// <summary>
        /// Adds a reason string to the error; the param JObject stays optional.
        /// </summary>
        public JObject StatusErrorJson(StatusResult status = default(StatusResult), string reason = null, JObject param = null) {
            return null;
        }
    }
}
