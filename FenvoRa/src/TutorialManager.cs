using System.Collections.Generic;
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    private static TutorialManager _instance;

    public static TutorialManager instance

    {
        get
        {
            if (_instance == null)
            {
                var gameManager = GameManager.instance;

                var go = new GameObject(nameof(TutorialManager));
                if (gameManager != null) go.transform.SetParent(gameManager.transform);
                _instance = go.AddComponent<TutorialManager>();
            }
            return _instance;
        }
    }

    public E.TutorialState state;
    public int tutorialStep;
    public Dictionary<E.TutorialState, bool> tutorialStateDic;

    public static bool isActive
    {
        get
        {
#if NO_TUTORIAL
			return false;
#else
            return !instance.CheckTutorialClear(E.TutorialState.Tuto_Fish);
#endif
        }
    }

    public bool CheckTutorialClear(E.TutorialState tuto)
    {
        return tutorialStateDic[tuto];
    }

    public void SetTutotialClear(E.TutorialState tuto)
    {
        tutorialStateDic[tuto] = true;
    }

    public void GetTutorialState()
    {
        tutorialStep = DataManager.instance.userData.tutorialStep;
    }

    public void SaveTutorialState()
    {
        DataManager.instance.userData.tutorialStep = tutorialStep;
    }

    void Awake()
    {
        _instance = this;
        DBManager.GetTutorialState(out tutorialStateDic);
    }

    public ETutorialType tutorialType;

    /// <summary>
    /// Starts the tutorial of the given type at the given step; with save the step is written to
    /// the user data at once.
    /// </summary>
    public void StartTutorial(ETutorialType type, int step, bool save)
    {
        tutorialType = type;
        tutorialStep = step;
        if (save)
        {
            SaveTutorialState();
        }
    }

    // Name of the object the running tutorial event focuses on.
    public static string m_strPreTutorialObjName = string.Empty;

    public static void EndEvent(string objName)
    {
        if (m_strPreTutorialObjName == objName)
        {
            m_strPreTutorialObjName = string.Empty;
        }
    }

    /// <summary>
    /// While true, the time-measure event of the tutorial can't be used.
    /// </summary>
    public bool cannotUseTimeMeasureEvent;

    /// <summary>
    /// Whether the tutorial under this key is finished (the fishing one is the first fish tutorial).
    /// </summary>
    public bool CheckCompleteTutorial(TutorialKey key)
    {
        return CheckTutorialClear(E.TutorialState.Tuto_Fish);
    }

    // Points the running tutorial at the object of this name.
    public static void FocusOnClick(string objName)
    {
        m_strPreTutorialObjName = objName;
    }
}
