using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the home screen's story scenarios (once each, remembered in PlayerPrefs) and holds the
/// dream-stage popup's image and animator.
/// </summary>
public class VisualLimit3Manager : MonoBehaviour
{
    public static VisualLimit3Manager instance { get; private set; }

    public Image popupOquipe_Image;
    public Animator popupOquipe_Animator;

    public bool IsRunScenario { get; private set; }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// True when the scenario has not been played yet; it then counts as played.
    /// </summary>
    public bool CheckScenarioPlay(int id)
    {
        string key = "Scenario_" + id;
        if (LCUser.GetBool(key))
            return false;
        LCUser.SetBool(key, true);
        return true;
    }
}
