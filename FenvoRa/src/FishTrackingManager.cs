using System.Collections.Generic;

/// <summary>
/// Catch counts per fish, read by Global.CheckCatchedFish.
/// </summary>
public class FishTrackingManager
{
    private static FishTrackingManager _instance;
    public static FishTrackingManager Instance
    {
        get
        {
            // Created on first access; its list starts empty, never null.
            if (_instance == null)
                _instance = new FishTrackingManager();
            return _instance;
        }
    }

    public List<FishTrackingInfo> FishTrackingDataPerFish = new List<FishTrackingInfo>();
}
