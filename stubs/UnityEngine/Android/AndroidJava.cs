// Stand-in for UnityEngine's AndroidJavaObject/AndroidJavaClass (no Android here): calls on the game's
// com.fenvora.android.* plugin classes go to small stand-ins that answer as those plugins' services would.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string className;
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        /// <summary>
        /// Constructor args are ignored here, while Unity passes them to the Java constructor.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return Convert<ReturnType>(Invoke(methodName, args));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return Convert<ReturnType>(Invoke(methodName, args));
        }

        public FieldType Get<FieldType>(string fieldName)
        {
            return Convert<FieldType>(ReadField(fields, fieldName));
        }

        public void Set<FieldType>(string fieldName, FieldType val)
        {
            fields[fieldName] = val;
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            JavaStandIn target = JavaStandIns.Find(className);
            return Convert<FieldType>(target == null ? Missing() : ReadField(target.StaticFields, fieldName));
        }

        public void SetStatic<FieldType>(string fieldName, FieldType val)
        {
            JavaStandIn target = JavaStandIns.Find(className);
            if (target == null) Missing();
            else target.StaticFields[fieldName] = val;
        }

        /// <summary>
        /// Empty here, while Unity's Dispose releases the Java object reference.
        /// </summary>
        public void Dispose()
        {
        }

        private object Invoke(string methodName, object[] args)
        {
            // Looked up per call, so an object kept across Engine.Reset talks to the fresh plugin.
            JavaStandIn target = JavaStandIns.Find(className);
            if (target == null) return Missing();
            object result = target.Invoke(methodName, args ?? new object[0]);
            // Unity throws AndroidJavaException for an unknown method, but this stub logs and
            // returns null, so typed calls give default.
            if (result == JavaStandIn.NoSuchMethod)
            {
                Debug.LogWarning("[android] " + className + "." + methodName + " is not answered here");
                return null;
            }
            return result;
        }

        private object ReadField(Dictionary<string, object> from, string fieldName)
        {
            object value;
            if (from.TryGetValue(fieldName, out value)) return value;
            Debug.LogWarning("[android] " + className + " has no field " + fieldName + " here");
            return null;
        }

        private object Missing()
        {
            Debug.LogWarning("[android] no Java class " + className + " here");
            return null;
        }

        private static T Convert<T>(object value)
        {
            if (value == null) return default(T);
            if (value is T) return (T)value;
            return (T)System.Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

namespace UnityEngine.StandIn
{
    // The routing table: Java class name → the stand-in answering for it.
    internal static class JavaStandIns
    {
        private static Dictionary<string, JavaStandIn> table;

        public static JavaStandIn Find(string className)
        {
            if (table == null) Build();
            JavaStandIn found;
            return className != null && table.TryGetValue(className, out found) ? found : null;
        }

        // Engine.Reset gives fresh plugins, as after reinstalling the app.
        public static void Reset()
        {
            table = null;
        }

        private static void Build()
        {
            PluginCallbacks.Watch();
            table = new Dictionary<string, JavaStandIn>
            {
                { "com.fenvora.android.CoreUnityActivity", new CorePlugin() },
                { "com.fenvora.android.auth.AuthUnityActivity", new AuthPlugin() },
                { "com.fenvora.android.facebook.FacebookUnityActivity", new FacebookPlugin() },
                { "com.fenvora.android.gpgs.GpgsUnityActivity", new GpgsPlugin() },
                { "com.fenvora.android.iap.IapUnityActivity", new IapPlugin() },
                { "com.fenvora.android.firebase.FirebaseUnityActivity", new FirebasePlugin() },
                { "com.fenvora.android.adtracking.AdTrackingUnityActivity", new AdTrackingPlugin() },
            };
        }
    }
}
