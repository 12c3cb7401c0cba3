// Stand-in for the com.fenvora.android.gpgs.GpgsUnityActivity plugin (Google Play Games): signs in the local
// device account (OnSignIn with status, id_token, server_auth_info); achievements and leaderboards are logged.
using System.Collections.Generic;

namespace UnityEngine.StandIn
{
    internal class GpgsPlugin : JavaStandIn
    {
        // Google's SIGN_IN_REQUIRED status code, sent when a token is asked for while signed out.
        private const string SignInRequired = "4";

        private bool signedIn;
        private string idToken = "";
        private readonly Dictionary<string, int> achievementSteps = new Dictionary<string, int>();
        private readonly Dictionary<string, int> bestScores = new Dictionary<string, int>();

        public GpgsPlugin() : base("gpgs")
        {
        }

        public override object Invoke(string method, object[] args)
        {
            switch (method)
            {
                case "SetGameObject":
                    receiver = Str(args, 0);
                    return null;
                case "SetLoginListener":
                    return null;
                case "Login":
                    signedIn = true;
                    idToken = LocalAccount.MakeIdToken("gpgs");
                    Log("signed in " + LocalAccount.Id);
                    SendSignIn();
                    return null;
                case "Logout":
                    signedIn = false;
                    idToken = "";
                    Log("signed out");
                    return null;
                case "idToken":
                    if (signedIn) SendSignIn();
                    else Send("OnFailure", SignInRequired);
                    return null;
                case "IsAuthenticated":
                    return signedIn;
                case "IsExpired":
                    return false;
                case "AccountId":
                case "PlayGameId":
                    return signedIn ? LocalAccount.Id : "";
                case "AccountName":
                case "PlayGameName":
                    return signedIn ? LocalAccount.Name : "";
                case "AccountEmail":
                    return "";
                case "ShowAchievement":
                    Log("achievements shown");
                    return null;
                case "ShowAchievementIncrease":
                    int steps;
                    achievementSteps.TryGetValue(Str(args, 0), out steps);
                    achievementSteps[Str(args, 0)] = steps + ToInt(args, 1);
                    Log("achievement " + Str(args, 0) + " steps " + achievementSteps[Str(args, 0)]);
                    return null;
                case "ShowAchievementUnlock":
                    Log("achievement " + Str(args, 0) + " unlocked");
                    return null;
                case "ShowLeaderboardAll":
                    Log("leaderboards shown");
                    return null;
                case "ShowLeaderboard":
                    Log("leaderboard " + Str(args, 0) + " shown");
                    return null;
                case "ShowLeaderboardScore":
                    int best;
                    if (!bestScores.TryGetValue(Str(args, 0), out best) || ToInt(args, 1) > best) bestScores[Str(args, 0)] = ToInt(args, 1);
                    Log("leaderboard " + Str(args, 0) + " score " + ToInt(args, 1) + " (best " + bestScores[Str(args, 0)] + ")");
                    return null;
                default:
                    return NoSuchMethod;
            }
        }

        private void SendSignIn()
        {
            Send("OnSignIn", "{\"status\":" + LocalAccount.LoginSuccess
                + ",\"id_token\":" + Json(idToken)
                + ",\"server_auth_info\":{\"account_id\":" + Json(LocalAccount.Id)
                + ",\"display_name\":" + Json(LocalAccount.Name) + "}}");
        }

        private static int ToInt(object[] args, int i)
        {
            return i < args.Length && args[i] != null ? System.Convert.ToInt32(args[i]) : 0;
        }
    }
}
