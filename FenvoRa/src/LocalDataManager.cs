using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Login data kept on the device (PlayerPrefs). A new device gets a local account made from its
/// device id.
/// </summary>
public class LocalDataManager
{
    const string LOGIN_DATA_KEY = "LoginData";

    private static LocalDataManager _instance;
    public static LocalDataManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new LocalDataManager();
            return _instance;
        }
    }

    private LoginData _loginData;
    public LoginData LoginData
    {
        get
        {
            if (_loginData == null)
            {
                string json = PlayerPrefs.GetString(LOGIN_DATA_KEY, "");
                _loginData = string.IsNullOrEmpty(json) ? new LoginData() : JsonConvert.DeserializeObject<LoginData>(json);
                if (string.IsNullOrEmpty(_loginData.uid))
                {
                    _loginData.uid = SystemInfo.deviceUniqueIdentifier;
                    SaveLoginData();
                }
            }
            return _loginData;
        }
    }

    private void SaveLoginData()
    {
        PlayerPrefs.SetString(LOGIN_DATA_KEY, JsonConvert.SerializeObject(_loginData));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// True in the Kakao service's build, whose ranking, sign-in and cloud save go through Kakao.
    /// </summary>
    public static bool CheckServiceEnable()
    {
        return MX_plugins.Instance.GetUnityBundleId().EndsWith(".kakao");
    }
}
