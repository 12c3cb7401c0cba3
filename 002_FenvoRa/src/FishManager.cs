using UnityEngine;

/// <summary>
/// The point the caught fish gather at in the result scene.
/// </summary>
public class FishManager : MonoBehaviour
{
    public static FishManager instance { get; private set; }

    void Awake()
    {
        instance = this;
    }
}
