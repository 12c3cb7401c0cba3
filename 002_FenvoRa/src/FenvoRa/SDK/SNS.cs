using UnityEngine;

using System.Runtime.InteropServices;

using Newtonsoft.Json.Linq;
using UnityEngine.Networking;

namespace FenvoRa.SDK {
    public class SNS : MonoBehaviour {
        public static bool debugMode = false;

        /// <summary>
        /// Static, so one endpoint is shared by every SNS component rather than held per instance.
        /// </summary>
        private static string serverEndpoint = null;
        private WebCommunicator web;
        /// <summary>
        /// Static backing field for the single instance exposed through Instance.
        /// </summary>
        private static SNS _Instance = null;
        private string GetUrl(string path) {
            return default;
        }

        public static SNS Instance => default;

        public void SetServerEndpoint(string url) { }

        private void Awake() { }
        public bool IsValidJArray(string array) {
          return default;
        }

        public bool IsValidJson(string json) {
          return default;
        }

        public JObject StatusErrorJsonWrap(string errorJson) {
          return default;
        }

        /// <summary>
        /// When the caller leaves status out, it takes StatusResult.ERR_DUMY, and param stays null.
        /// </summary>
        public JObject StatusErrorJson([Optional]  [DefaultParameterValue(StatusResult.ERR_DUMY)] StatusResult status, [Optional] JObject param) {
          return default;
        }

        /// <summary>
        /// Same defaults as the two-argument overload, plus an optional reason that is null when
        /// omitted.
        /// </summary>
        public JObject StatusErrorJson([Optional] [DefaultParameterValue(StatusResult.ERR_DUMY)] StatusResult status, [Optional] string reason, [Optional] JObject param) {
          return default;
        }

        public string SystemLanguageToLocale(SystemLanguage currentLanguage) {
          return default;
        }

        public string GetCustomUserData() {
          return default;
        }

        /// <summary>
        /// Both callbacks are optional and null when not passed, so callers may register without
        /// any handlers.
        /// </summary>
        public void PushRegister(string mobileApp, string deviceToken,[Optional] System.Action<JObject> success,[Optional] System.Action complete) { }

        public void TopicSubscribe(string mobileApp, string deviceArn,[Optional] System.Action<JObject> success,[Optional] System.Action complete) { }

        public void TopicUnsubscribe(string subscribeArn,[Optional] System.Action<JObject> success,[Optional]  System.Action complete) { }
    }
}
