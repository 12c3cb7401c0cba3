using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FenvoRa.SDK;
using UnityEngine.Networking;

namespace FenvoRa.SDK
{
    public class AdTracking : MonoBehaviour
    {
        private static AdTracking _Instance = null;
        private const string ClassName = "com.fenvora.android.adtracking.AdTrackingUnityActivity";
        public static AdTracking Instance
        {
            get
            {
#if UNITY_ANDROID
                if (null == _Instance)
                {
                    _Instance = LCSDK.Instance.GameObject.AddComponent<AdTracking>();
                }
#endif
                return _Instance;
            }
        }

        void Awake()
        {
            if (Application.isPlaying)
            {
                GameObject.DontDestroyOnLoad(this.gameObject);
            }
            _Instance = this;
            SetGameObject(gameObject.name);
        }

        /// <summary>
        /// Receives the tracking permission status as a plain string; null means no listener.
        /// </summary>
        public System.Action<string> TrackingPermissionCallback = null;

        public void RequestPermission()
        {
            CallStatic<string>("RequestPermission");
        }

        public string GetAdvertisingId()
        {
            return CallStatic<string>("GetAdvertisingId");
        }
        public bool AvailableCheckAppTracking()
        {
            return CallStatic<bool>("AvailableCheckAppTracking");
        }

        void OnTrackingPermission(string status)
        {
            TrackingPermissionCallback?.Invoke(status);
        }

        public void SetGameObject(string gameObjectName)
        {
            CallStatic<string>("SetGameObject", gameObjectName);
        }

        private T CallStatic<T>(string method, params object[] args)
        {
#if UNITY_ANDROID
            try
            {
                return new AndroidJavaClass(ClassName).CallStatic<T>(method, args);
            }
            catch (Exception e)
            {
                Debug.LogError("AdTracking:" + method + ": error - " + e);
            }
#endif
            return default(T);
        }
    }
}
