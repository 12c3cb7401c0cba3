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
        Global.OnNextDay -= OnNextDay;
        Global.OnNextDay += OnNextDay;
    }

    /// <summary>
    /// On a check day the dream stage opens by the kept chance, which then starts over; a miss
    /// raises the chance for the next check day.
    /// </summary>
    public static void OnNextDay(int day)
    {
        if (!IsDreamStageCheckDay(day) || DreamStageOpenNow())
            return;
        float probability = GetDreamStageProbability(day);
        if (Random.value < probability)
        {
            SetDreamStageOpen(true);
            SetDreamStageProb(DREAM_STAGE_OPEN_DEFAULT_PROBABILITY);
        }
        else
        {
            SetDreamStageProb(Mathf.Min(1f, probability + 0.1f));
        }
    }

    /// <summary>
    /// Every seventh day, and never the day the dream stage was last played.
    /// </summary>
    private static bool IsDreamStageCheckDay(int day)
    {
        return day % 7 == 0 && day != GetLastDreamStagePlayDay();
    }

    private static void SetDreamStageProb(float value)
    {
        PlayerPrefs.SetFloat(DREAM_STAGE_PROB_KEY, value);
        PlayerPrefs.Save();
    }

    public static void SetDreamStageOpen(bool value)
    {
        PlayerPrefs.SetInt("DreamStageOpen", value ? 1 : 0);
        PlayerPrefs.Save();
    }

    private static float GetDreamStageProbability(int day)
    {
        return PlayerPrefs.GetFloat(DREAM_STAGE_PROB_KEY, DREAM_STAGE_OPEN_DEFAULT_PROBABILITY);
    }

    public static bool DreamStageOpenNow()
    {
        return PlayerPrefs.GetInt("DreamStageOpen", 0) == 1;
    }
    
    public static void SaveLastDreamStagePlayDay(int day)
    {
        PlayerPrefs.SetInt("LastDreamStagePlayDay", day);
        PlayerPrefs.Save();
    }

    public static int GetLastDreamStagePlayDay()
    {
        return PlayerPrefs.GetInt("LastDreamStagePlayDay", 0);
    }
    
    /// <summary>
    /// Each ship reaches one island further: ship n opens the normal stages 0 to n; the first island
    /// is open before any ship is bought (the store keeps no ship as -1).
    /// </summary>
    public static int GetLastOpenAreaWithShipId()
    {
        return Mathf.Clamp(Global.currentShipId, 0, StageManager.DREAM_ID - 1);
    }

    public static int GetLastOpenAnimationViewedAreaId()
    {
        return PlayerPrefs.GetInt("LastOpenAnimationViewedAreaId", 0);
    }

    public static void SetLastOpenAnimationViewedAreaId(int id)
    {
        PlayerPrefs.SetInt("LastOpenAnimationViewedAreaId", id);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The range is returned as a sequence of ids rather than as bounds.
    /// </summary>
    public static IEnumerable<int> GetNyantlantisBridgeAnimationShowRange()
    {
        for (int i = GetLastNyatlantisOpenAnimationViewedId() + 1; i <= Mathf.Min(Global.nyantopiaPlayCount, NYANTLANTIS_OPEN_PLAY_COUNT); i++)
            yield return i;
    }

    public static bool ShouldShowNyantlantisIslandAnimation()
    {
        return Global.nyantopiaPlayCount >= NYANTLANTIS_OPEN_PLAY_COUNT && GetLastNyatlantisOpenAnimationViewedId() < NYANTLANTIS_OPEN_PLAY_COUNT;
    }

    public static int GetLastNyatlantisOpenAnimationViewedId()
    {
        return PlayerPrefs.GetInt("LastNyantlantisOpenAnimationViewedId", 0);
    }

    public static void SetLastNyatlantisOpenAnimationViewedId(int id)
    {
        PlayerPrefs.SetInt("LastNyantlantisOpenAnimationViewedId", id);
        PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Normal stages open by ship, the dream stage on the days it opens, Nyantlantis after its
    /// play count.
    /// </summary>
    public static bool StageOpened(int id)
    {
        if (id == StageManager.DREAM_ID)
            return DreamStageOpenNow();
        if (id == StageManager.NYANTLANTIS_ID)
            return Global.nyantopiaPlayCount >= NYANTLANTIS_OPEN_PLAY_COUNT;
        return id <= GetLastOpenAreaWithShipId();
    }
}
