using System;

/// <summary>
/// The last fishing time and the last time-out reward time, as round-trip date strings.
/// </summary>
[Serializable]
public class FishingTimeSaveRequestBody
{
    public string lastFishingDatetime;
    public string lastLancisDatetime;
}
