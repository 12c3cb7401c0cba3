using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class MyUtill
{
    public static float AngleGap(Vector2 startDir, Vector2 targetDir)
    {
        return default(float);
    }

    public static Vector2 GetDirectionVector2D(float angle)
    {
        return default(Vector2);
    }

    public static void Log(string text)
    {
    }

    /// <summary>
    /// Private helper; only members of this class can call it.
    /// </summary>
    private static int WeightedRandom(List<float> weight)
    {
        return default(int);
    }

    /// <summary>
    /// The parent argument is optional and defaults to null.
    /// </summary>
    public static void ResetTransform(Transform t, Transform parent = null)
    {
    }

    public static void SetImagePivot(Image img)
    {
    }
}
