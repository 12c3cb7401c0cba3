// Stand-in for the com.fenvora.android.CoreUnityActivity plugin (device queries, in-app review): no phone, no SIM.
namespace UnityEngine.StandIn
{
    internal class CorePlugin : JavaStandIn
    {
        public CorePlugin() : base("core")
        {
        }

        public override object Invoke(string method, object[] args)
        {
            switch (method)
            {
                case "SetGameObject":
                    receiver = Str(args, 0);
                    return null;
                case "ReviewFlow":
                    Log("review flow shown" + (Str(args, 0) == "True" ? " (fake)" : ""));
                    return null;
                case "GetId":
                    return SystemInfo.deviceUniqueIdentifier;
                // No SIM or mobile network here: Android answers these with empty strings.
                case "getNetworkCountryIso":
                case "getNetworkOperatorName":
                case "getSimCountryIso":
                case "getSimOperatorName":
                    return "";
                default:
                    return NoSuchMethod;
            }
        }
    }
}
