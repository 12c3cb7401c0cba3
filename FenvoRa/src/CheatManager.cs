using UnityEngine;

/// <summary>
/// The tester's cheats (present only in test builds): TutorialSkip lets the tutorial waits pass.
/// </summary>
public class CheatManager : MonoBehaviour
{
    public static CheatManager instance { get; private set; }

    public bool TutorialSkip;

    void Awake()
    {
        instance = this;
    }
}
