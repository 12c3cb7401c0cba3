// Stand-in for the com.fenvora.android.firebase.FirebaseUnityActivity plugin: analytics and crash reports are
// logged; messaging answers a local device token; remote config answers StandIn.RemoteConfig values.

namespace UnityEngine.StandIn
{
    internal class FirebasePlugin : JavaStandIn
    {
        // Where the real plugin leaves the messaging token for the game to read from PlayerPrefs.
        private const string IidTokenKey = "__iid_token";

        public FirebasePlugin() : base("firebase")
        {
        }

        public override object Invoke(string method, object[] args)
        {
            switch (method)
            {
                case "SetGameObject":
                    receiver = Str(args, 0);
                    return null;
                case "ActivateGoogleAnalytics":
                case "ActivateFirebaseCrashlytics":
                case "ActivateGoogleAd":
                    Log(method);
                    return null;
                case "ActivateFirebaseMessaging":
                    string token = "local-fcm-" + SystemInfo.deviceUniqueIdentifier;
                    PlayerPrefs.SetString(IidTokenKey, token);
                    Log("messaging activated, token " + token);
                    Send("OnMessagingServiceCompleteCallback", token);
                    return null;
                case "ActivateRemoteConfig":
                    Log("remote config fetched (" + RemoteConfig.Values.Count + " values)");
                    Send("OnRemoteConfigCompleteCallback");
                    return null;
                case "LogEvent":
                    Log("LogEvent " + Str(args, 0) + (args.Length > 2 ? Pairs(args[1], args[2]) : ""));
                    return null;
                case "SetUserId":
                case "SubscribeToTopic":
                case "SetCrashlyticsUserId":
                case "LogMessage":
                    Log(method + " " + Str(args, 0));
                    return null;
                case "SetUserProperty":
                case "SetCustomKeyInt":
                case "SetCustomKeyLong":
                case "SetCustomKeyFloat":
                case "SetCustomKeyDouble":
                case "SetCustomKeyString":
                case "SetCustomKeyBool":
                    Log(method + " " + Str(args, 0) + "=" + Str(args, 1));
                    return null;
                case "LogException":
                    Log("LogException " + Str(args, 1) + ": " + Str(args, 2) + "\n" + Str(args, 0));
                    return null;
                case "GetRemoteString":
                    return Remote(Str(args, 0)) ?? "";
                case "GetRemoteBoolean":
                    return Remote(Str(args, 0)) ?? false;
                case "GetRemoteDouble":
                    return Remote(Str(args, 0)) ?? 0.0;
                case "GetRemoteLong":
                    return Remote(Str(args, 0)) ?? 0L;
                default:
                    return NoSuchMethod;
            }
        }

        private static object Remote(string key)
        {
            object value;
            return RemoteConfig.Values.TryGetValue(key, out value) ? value : null;
        }
    }
}
