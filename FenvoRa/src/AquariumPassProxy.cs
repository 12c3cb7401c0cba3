using UnityEngine;

/// <summary>
/// Aquarium pass progress: points earned in play, kept in PlayerPrefs.
/// </summary>
public class AquariumPassProxy : MonoBehaviour
{
    private const string POINT_KEY = "AquariumPassPoint";

    private static AquariumPassProxy _instance;
    public static AquariumPassProxy instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AquariumPassProxy>();
                if (_instance == null)
                {
                    GameObject go = new GameObject(nameof(AquariumPassProxy));
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<AquariumPassProxy>();
                }
            }
            return _instance;
        }
    }

    public int point
    {
        get { return PlayerPrefs.GetInt(POINT_KEY, 0); }
    }

    // Pearls gained in a round count as special bonus points for the pass.
    public void AddPointSpecialBonus(int amount)
    {
        if (amount <= 0)
        {
            return;
        }
        PlayerPrefs.SetInt(POINT_KEY, point + amount);
        PlayerPrefs.Save();
    }
}
