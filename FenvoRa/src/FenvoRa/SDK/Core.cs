using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FenvoRa.SDK;

namespace FenvoRa.SDK
{
    public class Core : MonoBehaviour
    {
        private static Core _Instance = null;
        /// <summary>
        /// Fully qualified Android class name; renaming the Java class requires updating this
        /// string.
        /// </summary>
        private const string ClassName = "com.fenvora.android.CoreUnityActivity";
        public static Core Instance
        {
            get
            {
#if UNITY_ANDROID
                if (null == _Instance)
                {
                    _Instance = LCSDK.Instance.GameObject.AddComponent<Core>();
                }
#endif
                return _Instance;
            }
        }

        void Awake()
        {
            _Instance = this;
            CallStatic<string>("SetGameObject", gameObject.name);
        }

        public void ReviewFlow(bool fake = false)
        {
            CallStatic<string>("ReviewFlow", fake);
        }

        public string GetId() {
            return CallStatic<string>("GetId");
        }

        public string getNetworkCountryIso() {
            return CallStatic<string>("getNetworkCountryIso");
        }

        public string getNetworkOperatorName() {
            return CallStatic<string>("getNetworkOperatorName");
        }

        public string getSimCountryIso() {
            return CallStatic<string>("getSimCountryIso");
        }

        public string getSimOperatorName()
        {
            return CallStatic<string>("getSimOperatorName");
        }

        private T CallStatic<T>(string method, params object[] args)
        {
#if UNITY_ANDROID
            try
            {
                return new AndroidJavaClass(ClassName).CallStatic<T>(method, args);
            }
            catch (System.Exception e)
            {
                Debug.LogError("Core:" + method + ": error - " + e);
            }
#endif
            return default(T);
        }
    }
}
