// Stand-in for the LC SDK's core object: the GameObject its sign-in adapters (Guest, GPGS, GameCenter...) live on, the game's code and the client certificate that go into a guest token, and the sign-in tokens it keeps.
using UnityEngine;

public class LCSDK : MonoBehaviour
{
    private static LCSDK _instance;

    public static LCSDK Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject host = new GameObject("LCSDK");
                DontDestroyOnLoad(host);
                _instance = host.AddComponent<LCSDK>();
            }
            return _instance;
        }
    }

    public GameObject GameObject { get { return gameObject; } }

    // The game is known to the SDK by its application id; no certificate is issued on this machine.
    public string GameCode { get { return Application.identifier; } }

    public string clientCert { get { return string.Empty; } }

    /// <summary>
    /// The sign-in tokens the SDK keeps between runs (in PlayerPrefs); GetString gives null for a token never set.
    /// </summary>
    public class TokenStore
    {
        private const string PREFIX = "LCSDK_token_";

        public string GetString(string key)
        {
            return PlayerPrefs.HasKey(PREFIX + key) ? PlayerPrefs.GetString(PREFIX + key) : null;
        }

        public void SetString(string key, string value)
        {
            PlayerPrefs.SetString(PREFIX + key, value);
            PlayerPrefs.Save();
        }
    }

    public TokenStore _tokens = new TokenStore();

    // The SDK's data namespace (FirebaseManager imports it with `using static LCSDK.Data;`).
    public static class Data { }
}
