// Stand-in for the com.fenvora.android.facebook.FacebookUnityActivity plugin: signs in the local device
// account (OnSignInFacebook) and logs app events and purchases.
namespace UnityEngine.StandIn
{
    internal class FacebookPlugin : JavaStandIn
    {
        public FacebookPlugin() : base("facebook")
        {
        }

        public override object Invoke(string method, object[] args)
        {
            switch (method)
            {
                case "SetGameObject":
                    receiver = Str(args, 0);
                    return null;
                case "Init":
                    return null;
                case "Login":
                    Log("signed in " + LocalAccount.Id);
                    Send("OnSignInFacebook", "{\"status\":" + LocalAccount.LoginSuccess
                        + ",\"id_token\":" + Json(LocalAccount.MakeIdToken("facebook"))
                        + ",\"user_id\":" + Json(LocalAccount.Id)
                        + ",\"name\":" + Json(LocalAccount.Name) + "}");
                    return null;
                case "Logout":
                    Log("signed out");
                    return null;
                case "LogEvent":
                    Log("LogEvent " + Str(args, 0) + (args.Length > 2 ? Pairs(args[1], args[2]) : ""));
                    return null;
                case "LogPurchase":
                    Log("LogPurchase " + string.Join(" ", System.Array.ConvertAll(args, a => System.Convert.ToString(a))));
                    return null;
                default:
                    return NoSuchMethod;
            }
        }
    }
}
