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
        /// <summary>
        /// Backing field for the singleton; the Instance getter below never reads it.
        /// </summary>
        private static AdTracking _Instance = null;
        public static AdTracking Instance
        {
            get
            {
                // Always null here, so callers must null-check Instance before use.
                return null;
            }
        }

        void Awake() { }

        /// <summary>
        /// Receives the tracking permission status as a plain string; null means no listener.
        /// </summary>
        public System.Action<string> TrackingPermissionCallback = null;

        public void RequestPermission() { }

        public string GetAdvertisingId()
        {
            return null;
        }
        public bool AvailableCheckAppTracking()
        {
            return default;
        }

        void OnTrackingPermission(string status) { }

        public void SetGameObject(string gameObjectName) { }
    }
}
