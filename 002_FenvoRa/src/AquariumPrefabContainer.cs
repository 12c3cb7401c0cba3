using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serialized prefabs for decorations or backgrounds.
/// </summary>
public class AquariumPrefabContainer : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> _prefabs;
}
