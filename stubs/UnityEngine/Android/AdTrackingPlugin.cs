// Stand-in for the com.fenvora.android.adtracking.AdTrackingUnityActivity plugin (ad tracking permission and the
// advertising id): the device can ask, a request is answered "authorized" (OnTrackingPermission), and the id is
// made from the device id once tracking is allowed.
namespace UnityEngine.StandIn
{
    internal class AdTrackingPlugin : JavaStandIn
    {
        private const string NoId = "00000000-0000-0000-0000-000000000000";
        private bool authorized;

        public AdTrackingPlugin() : base("adtracking")
        {
        }

        public override object Invoke(string method, object[] args)
        {
            switch (method)
            {
                case "SetGameObject":
                    receiver = Str(args, 0);
                    return null;
                case "AvailableCheckAppTracking":
                    return true;
                case "RequestPermission":
                    authorized = true;
                    Log("permission requested: authorized");
                    Send("OnTrackingPermission", "authorized");
                    return null;
                case "GetAdvertisingId":
                    return authorized ? "local-ad-" + SystemInfo.deviceUniqueIdentifier : NoId;
                default:
                    return NoSuchMethod;
            }
        }
    }
}
