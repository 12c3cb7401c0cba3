// Stand-in for the com.fenvora.android.auth.AuthUnityActivity plugin (web sign-in with Google / Apple):
// signs in the local device account and answers OnSuccessAuthWeb then OnCompleteAuthWeb.
using System.Collections.Generic;

namespace UnityEngine.StandIn
{
    internal class AuthPlugin : JavaStandIn
    {
        private const string StateGoogle = "__auth_state_google";
        private const string StateApple = "__auth_state_apple";

        private readonly Dictionary<string, string> states = new Dictionary<string, string>();
        private string appleEndpoint = "";

        public AuthPlugin() : base("auth")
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
                case "SetAppleTokenEndpoint":
                    appleEndpoint = Str(args, 0);
                    return null;
                case "getAuthorizationState":
                    string state;
                    return states.TryGetValue(Str(args, 0), out state) ? state : "";
                case "LoginGoogle":
                    SignIn(StateGoogle, "google");
                    return null;
                case "LoginAppleId":
                    SignIn(StateApple, "apple");
                    return null;
                case "LogoutGoogle":
                    SignOut(StateGoogle, "google");
                    return null;
                case "LogoutAppleId":
                    SignOut(StateApple, "apple");
                    return null;
                default:
                    return NoSuchMethod;
            }
        }

        private void SignIn(string stateKey, string service)
        {
            string state = "local-" + service + "-" + SystemInfo.deviceUniqueIdentifier;
            states[stateKey] = state;
            Log("signed in " + LocalAccount.Id + " with " + service + (service == "apple" && appleEndpoint != "" ? " via " + appleEndpoint : ""));
            Send("OnSuccessAuthWeb", "{\"status\":" + LocalAccount.LoginSuccess
                + ",\"id_token\":" + Json(LocalAccount.MakeIdToken(service))
                + ",\"account_id\":" + Json(LocalAccount.Id)
                + ",\"name\":" + Json(LocalAccount.Name)
                + ",\"state\":" + Json(state) + "}");
            Send("OnCompleteAuthWeb");
        }

        private void SignOut(string stateKey, string service)
        {
            states.Remove(stateKey);
            Log("signed out of " + service);
        }
    }
}
