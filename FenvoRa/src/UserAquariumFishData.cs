/*
 * Saved record of one fish in a tank. Its experience grows linearly with hours in the tank.
 */
using System;
using UnityEngine;

[Serializable]
public class UserAquariumFishData
{
    public Guid id;

    public int fishID;

    public int tankID;

    public DateTime tankInDate;

    public float GetExpOnTimeSpan(TimeSpan timeSpan)
    {
        // Ids below 1 give 0 without a table lookup.
        if (fishID < 1)
        {
            return 0;
        }
        // Hours times BasePerHour times MixingFactor; 2.5 h at 4 per hour with factor 1.5 gives
        // 15.
        return (float)timeSpan.TotalHours
            * FishDataHolder.Instance.data[fishID].BasePerHour
            * FishDataHolder.Instance.data[fishID].MixingFactor;
    }
}
