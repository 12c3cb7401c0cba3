using UnityEngine;

/// <summary>
/// Aquarium-side settings kept across runs; Save writes them to PlayerPrefs.
/// </summary>
public class AquariumProxy : MonoBehaviour
{
    private const string LOCAL_NOTIFICATION_KEY = "AquariumAllowLocalNotification";

    private static AquariumProxy _instance;
    /// <summary>
    /// Finds or makes a single instance, which survives scene loads.
    /// </summary>
    public static AquariumProxy instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AquariumProxy>();
                if (_instance == null)
                {
                    GameObject go = new GameObject(nameof(AquariumProxy));
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<AquariumProxy>();
                }
            }
            return _instance;
        }
    }

    public bool isAllowLocalNotification;

    void Awake()
    {
        // Off until the player turns it on, since a missing key reads as 0.
        isAllowLocalNotification = PlayerPrefs.GetInt(LOCAL_NOTIFICATION_KEY, 0) == 1;
    }

    public void Save()
    {
        // Stored as 1 or 0, then flushed to disk at once.
        PlayerPrefs.SetInt(LOCAL_NOTIFICATION_KEY, isAllowLocalNotification ? 1 : 0);
        PlayerPrefs.Save();
    }
}
