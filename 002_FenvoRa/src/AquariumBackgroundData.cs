using UnityEngine;

public class AquariumBackgroundData {
    public Sprite thumbnailSprite;

    public GameObject prefab;

    /// <summary>
    /// Capacity is a whole number of fish.
    /// </summary>
    public int capacity;

    public Color lerpColor;
}
