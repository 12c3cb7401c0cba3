using UnityEngine;

/// <summary>
/// Which stage contents have had their story conversation finished (kept in PlayerPrefs by content name).
/// </summary>
public static class UserStage
{
    public static bool ContentStoryOpened(string content)
    {
        return PlayerPrefs.GetInt("ContentStoryOpened_" + content, 0) == 1;
    }
}
