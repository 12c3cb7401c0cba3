using System;

/// <summary>
/// How many times one fish has been caught.
/// </summary>
[Serializable]
public class FishTrackingInfo
{
    public int id;
    public int catchCount;
}
