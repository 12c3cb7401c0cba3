using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Per-stage progress as the stage select and the wave info read it: the saved catches, the best
/// combo and the mid-boss clear.
/// </summary>
public static class ChapterDataManager
{
    public static HashSet<int> GetCatchedFishIds()
    {
        Dictionary<int, Fish.Info> catched;
        DBManager.LoadCatchedFishInfos(out catched);
        return new HashSet<int>(catched.Keys);
    }

    /// <summary>
    /// The caught share (0 to 1) of the stage's distinct fish; 0 for a stage that is not loaded.
    /// </summary>
    public static float GetCollectionRate(int stageId)
    {
        StageData stage = StageManager.GetStageData(stageId);
        List<int> fishIds = stage == null ? new List<int>() : stage.wavesFishId.SelectMany(x => x).Distinct().ToList();
        if (fishIds.Count == 0)
            return 0f;
        HashSet<int> catched = GetCatchedFishIds();
        return fishIds.Count(catched.Contains) / (float)fishIds.Count;
    }

    public static bool IsCompletedStage(int stageId)
    {
        return GetCollectionRate(stageId) >= 1f;
    }

    public static int GetStageMaxCombo(int stageId)
    {
        return PlayerPrefs.GetInt("StageMaxCombo_" + stageId, 0);
    }

    public static bool GetStageIsBossClear(int stageId)
    {
        return PlayerPrefs.GetInt("StageBossClear_" + stageId, 0) == 1;
    }
}
