using UnityEngine;

/// <summary>
/// A range of floats from Min to Max.
/// </summary>
public struct FloatRange
{
    public float Min;
    public float Max;

    public FloatRange(float min, float max)
    {
        Min = min;
        Max = max;
    }

    public bool Contains(float value) => Min <= value && value <= Max;

    /// <summary>
    /// The value at t of the way from Min to Max (0.5 is the middle).
    /// </summary>
    public float GetPercentage(float t) => Mathf.Lerp(Min, Max, t);
}
