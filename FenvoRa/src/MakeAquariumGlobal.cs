using UnityEngine;

/// <summary>
/// Aquarium state carried between scenes; instance is null where the scene has none.
/// </summary>
public class MakeAquariumGlobal : MonoBehaviour
{
    private static MakeAquariumGlobal _instance;
    public static MakeAquariumGlobal instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MakeAquariumGlobal>();
            }
            return _instance;
        }
    }

    public AquariumState aquariumState;
}
