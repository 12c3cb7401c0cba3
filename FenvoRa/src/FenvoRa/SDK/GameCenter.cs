using System.Security.Cryptography;
using UnityEngine;
using IGCore.Utilities;
using IGCore.IGInput;

using Newtonsoft.Json.Linq;

namespace FenvoRa.SDK
{
    public class GameCenter : MonoBehaviour
    {
        private static GameCenter _Instance = null;

        public static GameCenter Instance
        {
            get
            {
#if UNITY_IOS
                if (null == _Instance)
                {
                    _Instance = LCSDK.Instance.GameObject.AddComponent<GameCenter>();
                }
#endif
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
#if UNITY_IOS
            if (null != (_Instance as Object))
            {
                Destroy(this.gameObject);
            }
            else
            {
                _Instance = this;
            }
#endif
        }
        
        public void SetLoginCallback(EventCallback loginCallback)
        {
            _loginCallback = loginCallback;
        }

        public void SetGameObject(string gameObjectName)
        {
            return;
        }

        public void Init()
        {
            return;
        }

        public void Login()
        {
            return;
        }

        public bool IsAuthenticated()
        {
            return false;
        }

        public void AchievementShow()
        {
            return;
        }

        public void AchievementIncrease(string name, int value)
        {
            return;
        }

        public void AchievementUnlock(string name)
        {
            return;
        }

        public void LeaderboardShowAll()
        {
            return;
        }

        public void LeaderboardShow(string name)
        {
            return;
        }

        public void LeaderboardScore(string name, int value)
        {
            return;
        }
        
        public string GetPlayGameName()
        {
            return "";
        }

        public string GetPlayGameId()
        {
            return "";
        }

        public string GetCurrentAuthData()
        {
            return currentAuthData;
        }

        public bool IsValidJson(string json)
        {
            try
            {
                JObject w = JObject.Parse(json);
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        public JObject StatusErrorJson(StatusResult status = StatusResult.Login_Success, JObject param = null)
        {
            if (param == null)
            {
                param = new JObject();
            }
            param["status"] = (int)status;

            return param;
        }

        public JObject StatusErrorJson(StatusResult status = StatusResult.Login_Success, string reason = null, JObject param = null)
        {
            if (param == null)
            {
                param = new JObject();
            }

            param["status"] = (int)status;

            if (!string.IsNullOrEmpty(reason))
            {
                param["reason"] = reason;
            }

            return param;
        }
    }
}
