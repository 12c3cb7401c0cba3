using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class AreaOpenManager
{
    /// <summary>
    /// Nyantlantis is tied to a play count of 7.
    /// </summary>
    private const int NYANTLANTIS_OPEN_PLAY_COUNT = 7;
    /// <summary>
    /// This is a fraction between 0 and 1, so 0.5 is an even chance.
    /// </summary>
    private const float DREAM_STAGE_OPEN_DEFAULT_PROBABILITY = 0.5f;
    /// <summary>
    /// This is the storage key under which the dream stage probability is kept.
    /// </summary>
    private const string DREAM_STAGE_PROB_KEY = "DreamStageProbability";
    
    /// <summary>
    /// Unity calls this by itself once the runtime loads, so no caller is needed.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    public static void Init()
    {
        
    }

    public static void OnNextDay(int day)
    {

    }

    private static bool IsDreamStageCheckDay(int day)
    {
        return false;
    }

    private static void SetDreamStageProb(float value)
    {

    }

    public static void SetDreamStageOpen(bool value)
    {

    }

    private static float GetDreamStageProbability(int day)
    {
        return 0f;
    }

    public static bool DreamStageOpenNow()
    {
        return false;
    }
    
    public static void SaveLastDreamStagePlayDay(int day)
    {
        
    }

    public static int GetLastDreamStagePlayDay()
    {
        return 0;
    }
    
    public static int GetLastOpenAreaWithShipId()
    {
        return 0;
    }

    public static int GetLastOpenAnimationViewedAreaId()
    {
        return 0;
    }

    public static void SetLastOpenAnimationViewedAreaId(int id)
    {
        
    }

    /// <summary>
    /// The range is returned as a sequence of ids rather than as bounds.
    /// </summary>
    public static IEnumerable<int> GetNyantlantisBridgeAnimationShowRange()
    {
        return null;
    }

    public static bool ShouldShowNyantlantisIslandAnimation()
    {
        return false;
    }

    public static int GetLastNyatlantisOpenAnimationViewedId()
    {
        return 0;
    }

    public static void SetLastNyatlantisOpenAnimationViewedId(int id)
    {
        
    }
    
    public static bool StageOpened(int id)
    {
        return false;
    }
}
