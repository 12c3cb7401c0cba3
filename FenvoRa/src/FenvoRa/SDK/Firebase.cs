using System;
using System.Collections.Generic;
using UnityEngine;
using IGCore.Utilities;
using IGCore.IGInput;

namespace FenvoRa.SDK
{
    public class Firebase : MonoBehaviour
    {
        private static Firebase _Instance = null;

        public static Firebase Instance
        {
            get
            {
#if UNITY_ANDROID
                if (null == _Instance)
                {
                    _Instance = GameObject.FindObjectOfType<Firebase>();
                    if (null == _Instance)
                    {
                        _Instance = LCSDK.Instance.GameObject.AddComponent<Firebase>();
                    }
                }
#endif
                return _Instance;
            }
        }

        private AndroidJavaClass ajc;
        private const string ClassName = "com.fenvora.android.firebase.FirebaseUnityActivity";

        public Action<string> MessagingServiceCompleteCallback;
        public Action RemoteConfigCompleteCallback;

        private const string PLAYERPREFS_IID_TOKEN = "__iid_token";

        private void Awake()
        {
            if (Application.isPlaying)
            {
                GameObject.DontDestroyOnLoad(this.gameObject);
            }
#if UNITY_ANDROID
            if (null != (_Instance as UnityEngine.Object))
            {
                Destroy(this.gameObject);
            }
            else
            {
                _Instance = this;
                ajc = new AndroidJavaClass(ClassName);
            }
#endif
        }

        private void OnDestroy()
        {
#if UNITY_ANDROID
            _Instance = null;
#endif
        }

        public void Init()
        {
#if UNITY_ANDROID
            if (null != ajc)
            {
                try
                {
                    ajc.CallStatic("SetGameObject", gameObject.name);

                    ajc.CallStatic("ActivateGoogleAnalytics");
                    ajc.CallStatic("ActivateFirebaseCrashlytics");
                    ajc.CallStatic("ActivateGoogleAd");
                }
                catch (Exception e)
                {
                    Log.Error("Firebase:Initialize: error - {0}", e);
                }
            }
#else
            return;
#endif
        }

        public void SetGameObject(string gameObjectName)
        {
#if UNITY_ANDROID
            if (null != ajc)
            {
                try
                {
                    ajc.CallStatic("SetGameObject", gameObjectName);
                }
                catch (Exception e)
                {
                    Log.Error("Firebase:SetGameObject: error - {0}", e);
                }
            }
#else
            return;
#endif
        }

        public string GetMessagingServiceToken()
        {
#if UNITY_ANDROID
            return PlayerPrefs.GetString(PLAYERPREFS_IID_TOKEN, "");
#else
            return "";
#endif
        }

        private void OnMessagingServiceCompleteCallback(string deviceToken)
        {
#if UNITY_ANDROID
            if (MessagingServiceCompleteCallback != null)
            {
                MessagingServiceCompleteCallback(deviceToken);
            }
#else
            return;
#endif
        }

        public void MessagingServiceActivate()
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("ActivateFirebaseMessaging");
            }
            catch (Exception e)
            {
                Log.Error("Firebase:MessagingServiceActivate: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void LogEvent(string eventName, Dictionary<string, object> param = null)
        {
#if UNITY_ANDROID
            string[] keys = null;
            string[] vals = null;
            if (null != param)
            {
                try
                {
                    keys = new string[param.Keys.Count];
                    param.Keys.CopyTo(keys, 0);

                    vals = new string[keys.Length];

                    for (int i = 0; i < keys.Length; ++i)
                    {
                        object value = param[keys[i]];
                        if (null != value)
                        {
                            vals[i] = value.ToString();
                        }
                        else
                        {
                            vals[i] = "";
                            Log.Error("LogEvent:value is nul: key:{0}", keys[i]);
                        }
                    }

                    ajc.CallStatic("LogEvent", eventName, keys, vals);
                }
                catch (Exception e)
                {
                    Log.Error("Firebase:LogEvent: error - {0}", e);
                }
            }
            else
            {
                try
                {
                    ajc.CallStatic("LogEvent", eventName);
                }
                catch (Exception e)
                {
                    Log.Error("Firebase:LogEvent: error - {0}", e);
                }
            }
#else
            return;
#endif
        }

        public void SubscribeToTopic(string topic)
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("SubscribeToTopic", topic);
            }
            catch (Exception e)
            {
                Log.Error("Firebase:SubscribeToTopic: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void SetUserId(string userId)
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("SetUserId", userId);
            }
            catch (Exception e)
            {
                Log.Error("Firebase:SetUserId: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void SetUserProperty(string key, string value)
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("SetUserProperty", key, value);
            }
            catch (Exception e)
            {
                Log.Error("Firebase:SetUserProperty: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void LogMessage(string message)
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("LogMessage", message);
            }
            catch (Exception e)
            {
                Log.Error("Firebase:LogMessage: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void LogException(string arrayFrame, string modelName = "", string modelReason = "")
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("LogException", arrayFrame, modelName, modelReason);
            }
            catch (Exception e)
            {
                Log.Error("Firebase:LogException: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void SetCustomKeyInt(string key, int value)
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("SetCustomKeyInt", key, value);
            }
            catch (Exception e)
            {
                Log.Error("Firebase:SetCustomKeyInt: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void SetCustomKeyLong(string key, long value)
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("SetCustomKeyLong", key, value);
            }
            catch (Exception e)
            {
                Log.Error("Firebase:SetCustomKeyLong: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void SetCustomKeyFloat(string key, float value)
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("SetCustomKeyFloat", key, value);
            }
            catch (Exception e)
            {
                Log.Error("Firebase:SetCustomKeyFloat: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void SetCustomKeyDouble(string key, double value)
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("SetCustomKeyDouble", key, value);
            }
            catch (Exception e)
            {
                Log.Error("Firebase:SetCustomKeyDouble: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void SetCustomKeyString(string key, string value)
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("SetCustomKeyString", key, value);
            }
            catch (Exception e)
            {
                Log.Error("Firebase:SetCustomKeyString: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void SetCustomKeyBool(string key, bool value)
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("SetCustomKeyBool", key, value);
            }
            catch (Exception e)
            {
                Log.Error("Firebase:SetCustomKeyBool: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void SetCustomKey(string key, object value)
        {
#if UNITY_ANDROID
            if (value is int)
            {
                SetCustomKeyInt(key, (int)value);
            }
            else if (value is long)
            {
                SetCustomKeyLong(key, (long)value);
            }
            else if (value is float)
            {
                SetCustomKeyFloat(key, (float)value);
            }
            else if (value is double)
            {
                SetCustomKeyDouble(key, (double)value);
            }
            else if (value is string)
            {
                SetCustomKeyString(key, (string)value);
            }
            else if (value is bool)
            {
                SetCustomKeyBool(key, (bool)value);
            }
#else
            return;
#endif
        }

        public void SetCrashlyticsUserId(string userId)
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("SetCrashlyticsUserId", userId);
            }
            catch (Exception e)
            {
                Log.Error("Firebase:SetCrashlyticsUserId: error - {0}", e);
            }
#else
            return;
#endif
        }

        public void RemoteConfigActivate()
        {
#if UNITY_ANDROID
            try
            {
                ajc.CallStatic("ActivateRemoteConfig");
            }
            catch (Exception e)
            {
                Log.Error("Firebase:RemoteConfigActivate: error - {0}", e);
            }
#else
            return;
#endif
        }

        private void OnRemoteConfigCompleteCallback()
        {
#if UNITY_ANDROID
            // 리모트설정 다운완료

            if (RemoteConfigCompleteCallback != null)
            {
                RemoteConfigCompleteCallback();
            }
#else
            return;
#endif
        }

        public string GetRemoteString(string key)
        {
#if UNITY_ANDROID
            return ajc.CallStatic<string>("GetRemoteString", key);
#else
            return "";
#endif
        }

        public bool GetRemoteBoolean(string key)
        {
#if UNITY_ANDROID
            return ajc.CallStatic<bool>("GetRemoteBoolean", key);
#else
            return false;
#endif
        }

        public double GetRemoteDouble(string key)
        {
#if UNITY_ANDROID
            return ajc.CallStatic<double>("GetRemoteDouble", key);
#else
            return 0.0;
#endif
        }

        public long GetRemoteLong(string key)
        {
#if UNITY_ANDROID
            return ajc.CallStatic<long>("GetRemoteLong", key);
#else
            return 0L;
#endif
        }
    }
}
