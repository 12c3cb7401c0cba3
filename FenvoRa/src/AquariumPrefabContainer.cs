using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serialized prefabs for decorations or backgrounds.
/// </summary>
public class AquariumPrefabContainer : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> _prefabs;

    public GameObject GetPrefab(string name)
    {
        return _prefabs?.Find(x => x != null && x.name == name);
    }
}
