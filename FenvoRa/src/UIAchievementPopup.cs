using UnityEngine;

/// <summary>
/// The achievements: the ones the saved progress has earned are unlocked, then the platform's
/// achievement screen is shown.
/// </summary>
public class UIAchievementPopup : MonoBehaviour
{
    public void Show()
    {
        AchievementChecker.CheckAllAchievements();
        FenvoRa.SDK.GPGS.Instance.AchievementShow();
    }
}
