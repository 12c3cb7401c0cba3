using UnityEngine;

/// <summary>
/// The stages the player has cleared, kept in PlayerPrefs ("ClearedStages": ids separated by commas).
/// </summary>
public class UserStageDataManager
{
    public static readonly UserStageDataManager Instance = new UserStageDataManager();

    public bool Contains(int stageId)
    {
        return System.Array.IndexOf(PlayerPrefs.GetString("ClearedStages", "").Split(','), stageId.ToString()) >= 0;
    }
}
