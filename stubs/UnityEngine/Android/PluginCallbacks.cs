// Stand-in for the native plugins' way back into Unity (UnitySendMessage): answers are queued and delivered
// at the end of the frame to the GameObject the game named, plus the shared parts of the plugin stand-ins.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine.StandIn
{
    public static class PluginCallbacks
    {
        private static List<Action> queue = new List<Action>();

        // As UnitySendMessage: GameObject.Find(objectName).SendMessage(method, payload) at the end of this frame.
        public static void Send(string objectName, string method, string payload)
        {
            Post(() =>
            {
                GameObject receiver = string.IsNullOrEmpty(objectName) ? null : GameObject.Find(objectName);
                if (receiver == null)
                {
                    Debug.LogWarning("[android] no GameObject '" + objectName + "' to receive " + method + "; message dropped");
                    return;
                }
                receiver.SendMessage(method, payload);
            });
        }

        public static void Post(Action action)
        {
            queue.Add(action);
            Engine.OnFrameEnd -= Flush;
            Engine.OnFrameEnd += Flush;
            Watch();
        }

        internal static void Watch()
        {
            Engine.OnReset -= Reset;
            Engine.OnReset += Reset;
        }

        // Engine.Reset drops undelivered answers, the plugins' state and a test's billing and remote config settings.
        private static void Reset()
        {
            queue.Clear();
            JavaStandIns.Reset();
            Billing.AnswerPaid = false;
            RemoteConfig.Values.Clear();
        }

        private static void Flush()
        {
            if (queue.Count == 0) return;
            List<Action> due = queue;
            queue = new List<Action>();
            foreach (Action action in due) action();
        }
    }

    // Billing answers unpaid unless a test sets AnswerPaid (cleared again by Engine.Reset).
    public static class Billing
    {
        public static bool AnswerPaid = false;

        static Billing() { PluginCallbacks.Watch(); }
    }

    // Remote config values a test may set (cleared by Engine.Reset); a key not set reads as its type's default.
    public static class RemoteConfig
    {
        public static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        static RemoteConfig() { PluginCallbacks.Watch(); }
    }

    // A local account made from the device id, as every sign-in service here answers.
    internal static class LocalAccount
    {
        public const string Name = "Player";
        // Status number the plugins report for a sign-in (the SDK's StatusResult.Login_Success).
        public const int LoginSuccess = 0;

        public static string Id
        {
            get { return "local-" + SystemInfo.deviceUniqueIdentifier; }
        }

        // An unsigned JWT-shaped id token naming the account and the service.
        public static string MakeIdToken(string issuer)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            string header = "{\"alg\":\"none\",\"typ\":\"JWT\"}";
            string body = "{\"iss\":\"" + issuer + "\",\"sub\":\"" + Id + "\",\"name\":\"" + Name + "\",\"iat\":" + now + "}";
            return Base64Url(header) + "." + Base64Url(body) + ".";
        }

        private static string Base64Url(string text)
        {
            return System.Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }

    // One plugin class's stand-in: methods dispatched by name.
    internal abstract class JavaStandIn
    {
        public static readonly object NoSuchMethod = new object();
        public readonly Dictionary<string, object> StaticFields = new Dictionary<string, object>();

        private readonly string tag;
        protected string receiver;

        protected JavaStandIn(string tag)
        {
            this.tag = tag;
        }

        // Returns the answer, or NoSuchMethod for a method this stand-in does not know.
        public abstract object Invoke(string method, object[] args);

        protected void Log(string message)
        {
            Debug.Log("[" + tag + "] " + message);
        }

        protected void Send(string method, string payload = null)
        {
            PluginCallbacks.Send(receiver, method, payload);
        }

        protected static string Str(object[] args, int i)
        {
            return i < args.Length && args[i] != null ? System.Convert.ToString(args[i], CultureInfo.InvariantCulture) : "";
        }

        protected static string Json(string text)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in text ?? "")
            {
                if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                else sb.Append(c);
            }
            return sb.Append('"').ToString();
        }

        // "k=v k=v" from parallel key/value arrays (the plugins' event parameter form).
        protected static string Pairs(object keys, object values)
        {
            string[] k = keys as string[];
            string[] v = values as string[];
            if (k == null) return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < k.Length; i++)
            {
                sb.Append(' ').Append(k[i]).Append('=').Append(v != null && i < v.Length ? v[i] : "");
            }
            return sb.ToString();
        }
    }
}
