/*
 * Unity component that posts push-registration and topic requests as JSON to a configurable server
 * and hands each reply back as a JObject. Request joins the static endpoint and a path, then sends
 * through the WebCommunicator built in Awake. Replies that are not a JSON object, and transport
 * errors, are both turned into a status JSON with a reason, so callers handle a single shape. The
 * instance is created lazily on the SDK's GameObject.
 */
using UnityEngine;

using System.Runtime.InteropServices;

using Newtonsoft.Json.Linq;
using UnityEngine.Networking;
using System.Collections.Generic;

namespace FenvoRa.SDK {
    public class SNS : MonoBehaviour {
        public static bool debugMode = false;

        /// <summary>
        /// Static, so it is shared across instances. While it is null, GetUrl yields just the path,
        /// because concatenating null with a string gives the string.
        /// </summary>
        private static string serverEndpoint = null;
        private WebCommunicator web;
        private static SNS _Instance = null;
        private string GetUrl(string path) {
            return serverEndpoint + path;
        }

        /// <summary>
        /// AddComponent runs Awake at once on an active GameObject, and Awake also stores this
        /// instance in _Instance.
        /// </summary>
        public static SNS Instance => _Instance != null ? _Instance : (_Instance = LCSDK.Instance.GameObject.AddComponent<SNS>());

        public void SetServerEndpoint(string url) {
            serverEndpoint = url;
        }

        private void Awake() {
            _Instance = this;
            // The timeout and single retry set here apply to every request this instance sends.
            web = new WebCommunicator().SetTimeout(10).SetRetry(1);
        }
        public bool IsValidJArray(string array) {
            try {
                JArray.Parse(array);
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Only a top-level object passes; a valid array or scalar returns false because
        /// JObject.Parse throws for those.
        /// </summary>
        public bool IsValidJson(string json) {
            try {
                JObject.Parse(json);
                return true;
            } catch {
                return false;
            }
        }

        public JObject StatusErrorJsonWrap(string errorJson) {
            // For example, "{\"status\":0}" is returned parsed as is, while plain text such as
            // "Bad Gateway" becomes {status: ERR_DUMY, reason: "Bad Gateway"}.
            return IsValidJson(errorJson) ? JObject.Parse(errorJson) : StatusErrorJson(StatusResult.ERR_DUMY, errorJson, null);
        }

        public JObject StatusErrorJson([Optional]  [DefaultParameterValue(StatusResult.ERR_DUMY)] StatusResult status, [Optional] JObject param) {
            // Casting null to string selects the three-argument overload instead of this one
            // calling itself.
            return StatusErrorJson(status, (string)null, param);
        }

        public JObject StatusErrorJson([Optional] [DefaultParameterValue(StatusResult.ERR_DUMY)] StatusResult status, [Optional] string reason, [Optional] JObject param) {
            // status and reason are written into the caller's own JObject, so a passed param is
            // changed in place.
            if (param == null)
                param = new JObject();
            param["status"] = (int)status;
            // A null or empty reason leaves any reason key already in param untouched.
            if (!string.IsNullOrEmpty(reason))
                param["reason"] = reason;
            return param;
        }

        public string SystemLanguageToLocale(SystemLanguage currentLanguage) {
            switch (currentLanguage) {
                case SystemLanguage.Korean: return "ko";
                case SystemLanguage.Japanese: return "ja";
                case SystemLanguage.ChineseSimplified: return "zh-Hans";
                case SystemLanguage.ChineseTraditional: return "zh-Hant";
                // Any language not listed above, including other Chinese values, maps to en.
                default: return "en";
            }
        }

        public string GetCustomUserData() {
            JObject data = new JObject();
            data["device_id"] = SystemInfo.deviceUniqueIdentifier;
            data["locale"] = SystemLanguageToLocale(Application.systemLanguage);
            // Serialized to a compact string, so custom_user_data travels as a JSON string nested
            // inside the body rather than as an object.
            return data.ToString(Newtonsoft.Json.Formatting.None);
        }

        // Posts a JSON body to the endpoint's path; the answer (or the error as a status JSON) goes to success, then complete runs.
        private void Request(string path, JObject body, System.Action<JObject> success, System.Action complete) {
            web.Post(GetUrl(path))
                .SetHeaders(new Dictionary<string, string> { { "Content-Type", "application/json" } })
                .SetBody(body.ToString(Newtonsoft.Json.Formatting.None))
                .SetOnSuccess(result => { success?.Invoke(StatusErrorJsonWrap(result)); complete?.Invoke(); })
                .SetOnError(error => { success?.Invoke(StatusErrorJson(StatusResult.ERR_DUMY, error, null)); complete?.Invoke(); });
            // The request runs as a coroutine on this component, so callbacks arrive on later
            // frames and stop if the component is destroyed.
            StartCoroutine(web.RequestProcess());
        }

        public void PushRegister(string mobileApp, string deviceToken,[Optional] System.Action<JObject> success,[Optional] System.Action complete) {
            // Posts the app name, device token and device data. The reply, or an error status,
            // goes to success.
            Request("/push/register", new JObject { ["mobile_app"] = mobileApp, ["device_token"] = deviceToken, ["custom_user_data"] = GetCustomUserData() }, success, complete);
        }

        public void TopicSubscribe(string mobileApp, string deviceArn,[Optional] System.Action<JObject> success,[Optional] System.Action complete) {
            Request("/topic/subscribe", new JObject { ["mobile_app"] = mobileApp, ["device_arn"] = deviceArn }, success, complete);
        }

        public void TopicUnsubscribe(string subscribeArn,[Optional] System.Action<JObject> success,[Optional]  System.Action complete) {
            Request("/topic/unsubscribe", new JObject { ["subscribe_arn"] = subscribeArn }, success, complete);
        }
    }
}
