using UnityEngine;

/// <summary>
/// Makes the fish of a dive. KingSizeStage is the last stage whose king-size fish can appear.
/// </summary>
public class FishFactory : MonoBehaviour
{
    public static FishFactory Instance
    {
        get { return FindObjectOfType<FishFactory>(); }
    }

    public int KingSizeStage;

    /// <summary>
    /// Pools one object of every known fish so the first dive does not load them.
    /// </summary>
    public static void Preload()
    {
        foreach (Fish.Info info in Global.fishInfoList)
        {
            if (string.IsNullOrEmpty(info.filename) == false)
                ResourceManager.instance.Push<GameObject>(info.filename);
        }
    }
}
