/*
 * Count-and-capacity record for one ID, with optional sprite and material; dataID just returns ID.
 */
using UnityEngine;
using UnityEngine.UI;

public struct CurrentCountData
{
    public int ID;
    public Sprite sprite;
    public int count;
    public Material material;

    public int capacity;

    public int dataID => ID;

    /// <summary>
    /// Chaining to this() zeroes every field first, so sprite and material stay null.
    /// </summary>
    public CurrentCountData(int id, int count, int capacity) : this()
    {
        ID = id;
        this.count = count;
        this.capacity = capacity;
    }
}
