using UnityEngine;

/// <summary>
/// Small vector helpers for the flock simulation.
/// </summary>
public static class SimTool
{
    public static float Abs(float value)
    {
        return value < 0f ? -value : value;
    }

    /// <summary>
    /// The vector turned by the angle in degrees about the z axis.
    /// </summary>
    public static Vector3 Rotate(Vector3 v, float degree)
    {
        float rad = degree * Mathf.Deg2Rad;
        float cos = Mathf.Cos(rad);
        float sin = Mathf.Sin(rad);
        return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
    }
}
