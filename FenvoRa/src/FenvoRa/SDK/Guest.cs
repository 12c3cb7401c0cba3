/*
 * Builds a guest login token for the device and hands it to a login callback. Login signs an HS256
 * JWT whose claims join the game code with the device identifier, the client cert and the app
 * identifier. It reports the token as a success JSON through the callback stored by
 * SetLoginCallback. The component is added to the LCSDK game object on first access, and Awake
 * keeps it across scenes.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

using JWT;
using IGCore.Utilities;
using IGCore.IGInput;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenvoRa.SDK
{
    public class Guest : MonoBehaviour
    {
        private static Guest _Instance = null;

        public static Guest Instance
        {
            get
            {
                if (null == _Instance)
                {
                    _Instance = LCSDK.Instance.GameObject.AddComponent<Guest>();
                }

                return _Instance;
            }
        }

        private string currentAuthData;
        private EventCallback _loginCallback;

        private void Awake()
        {
            if (Application.isPlaying)
            {
                GameObject.DontDestroyOnLoad(this.gameObject);
            }

            // Awake runs inside AddComponent, so the component created by the Instance getter
            // registers itself here before the getter assigns it; a later duplicate destroys its
            // whole game object.
            if (null != (_Instance as UnityEngine.Object))
            {
                Destroy(this.gameObject);
            }
            else
            {
                _Instance = this;
            }
        }

        public void SetLoginCallback(EventCallback loginCallback)
        {
            _loginCallback = loginCallback;
        }

        public string GetTdesKey()
        {
            string key1 = "";
            try
            {
                // For example, a 36-character identifier with four dashes strips to 32 characters
                // and keeps the first 24; any identifier shorter than 24 makes Substring throw,
                // and the fixed key is returned instead.
                key1 = SystemInfo.deviceUniqueIdentifier.Replace("-","").Substring(0, 24);
            }
            catch (Exception e)
            {
                key1 = ("TDES_KEY_PLACEHOLDER_24C");
            }
            return key1;
        }

        public string GetJwtKey()
        {
            string key1 = "";
            try
            {
                // Needs at least 32 stripped characters, so the JWT key falls back to the fixed
                // key more often than the 24-character key does.
                key1 = SystemInfo.deviceUniqueIdentifier.Replace("-", "").Substring(0, 32);
            }
            catch (Exception e)
            {
                key1 = ("JWT_SIGNING_KEY_PLACEHOLDER");
            }
            return key1;
        }

        private string CreateIdToken()
        {
            return
             JsonWebToken.Encode(
                       new
                       {
                           guest_id = string.Format("{0}{1}", LCSDK.Instance.GameCode, SystemInfo.deviceUniqueIdentifier),
                           jwt = LCSDK.Instance.clientCert,
                           process_name = Application.identifier,
                       },
                       GetJwtKey(),
                    JwtHashAlgorithm.HS256);
        }

        public void Login()
        {
            Log.Info("LCSDK Guest Login!");
            string id_token = CreateIdToken();

            // With no callback set, the token is created and then dropped.
            if (_loginCallback != null)
            {
                JObject message = new JObject();
                message["status"] = (int)StatusResult.Login_Success;
                message["message"] = "로그인 성공.";
                message["idToken"] = id_token;
                _loginCallback.success?.Invoke(JsonConvert.SerializeObject(message));
            }
            
        }
       
        public string GetCurrentAuthData()
        {
            return currentAuthData;
        }

    }
}
