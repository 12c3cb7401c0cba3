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
                // Always null here, so callers must null-check before calling the device queries.
                return null;
            }
        }

        void Awake() { }

        public void ReviewFlow(bool fake = false) { }

        public string GetId() {
            return null;
        }

        public string getNetworkCountryIso() {
            return null;
        }

        public string getNetworkOperatorName() {
            return null;
        }

        public string getSimCountryIso() {
            return null;
        }

        public string getSimOperatorName()
        {
            return null;
        }
    }
}
