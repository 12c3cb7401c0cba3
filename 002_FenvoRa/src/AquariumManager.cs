using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Aquarium scene controller; DBManager saves the fish it holds.
/// </summary>
public class AquariumManager : MonoBehaviour
{
    private static AquariumManager _instance;
    public static AquariumManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AquariumManager>();
                if (_instance == null)
                {
                    GameObject obj = new GameObject("AquariumManager");
                    DontDestroyOnLoad(obj);
                    _instance = obj.AddComponent<AquariumManager>();
                }
            }
            return _instance;
        }
    }

    public IEnumerable<AquariumFishController> GetAquariumFishControllerElements()
    {
        return FindObjectsOfType<AquariumFishController>();
    }

    /// <summary>
    /// The instance ids of the fish now in the aquarium, joined with commas; the same keys
    /// SaveAquariumData writes each fish's row under.
    /// </summary>
    public string GetAquariumFishIds()
    {
        return string.Join(",", GetAquariumFishControllerElements().Select(x => x.GetInstanceID().ToString()));
    }
}
