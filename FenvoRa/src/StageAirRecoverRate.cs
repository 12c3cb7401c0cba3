using System;

/// <summary>
/// The range of air a dream stage bubble gives back.
/// </summary>
[Serializable]
public class StageAirRecoverRate
{
    public float MinVal;
    public float MaxVal;

    public StageAirRecoverRate(float minVal, float maxVal)
    {
        MinVal = minVal;
        MaxVal = maxVal;
    }
}
