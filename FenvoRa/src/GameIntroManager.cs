using UnityEngine;

/// <summary>
/// The intro sequence; instance is set while it exists.
/// </summary>
public class GameIntroManager : MonoBehaviour
{
    public static GameIntroManager instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
