using UnityEngine;

/// <summary>
/// The water of the dive that creatures move in: below the diver, across the view.
/// </summary>
public class MapManager
{
    public static readonly MapManager Instance = new MapManager();

    public Rect area = new Rect(-6f, -4f, 12f, 5.5f);

    /// <summary>
    /// The position itself when it is in the water, else a random point in it.
    /// </summary>
    public Vector2 RandomPosOnMap(Vector2 pos)
    {
        if (area.Contains(pos))
            return pos;
        return new Vector2(Random.Range(area.xMin, area.xMax), Random.Range(area.yMin, area.yMax));
    }

    public Vector2 PosClampOnMap(Vector2 pos)
    {
        return new Vector2(Mathf.Clamp(pos.x, area.xMin, area.xMax), Mathf.Clamp(pos.y, area.yMin, area.yMax));
    }
}
