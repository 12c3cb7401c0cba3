using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Struct, so assigning it copies the count along with the references.
/// </summary>
public struct CurrentCountData
{
    public int ID;
    public Sprite sprite;
    public int count;
    public Material material;
}
