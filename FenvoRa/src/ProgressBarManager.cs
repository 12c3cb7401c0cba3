using System.Collections;
using UnityEngine;

/// <summary>
/// Runs a short progress bar on the caller: one step every 0.1 s, onStep after each, onComplete at
/// the end.
/// </summary>
public class ProgressBarManager : MonoBehaviour
{
    public enum CanvasSortingOrder
    {
        DEFAULT,
        UNDER_POPUP
    }

    private static ProgressBarManager _instance;
    public static ProgressBarManager instance
    {
        get
        {
            if (_instance == null)
                _instance = new GameObject(nameof(ProgressBarManager)).AddComponent<ProgressBarManager>();
            return _instance;
        }
    }

    public Coroutine C_StartProgressBar(MonoBehaviour owner, FunctionActivationOption option, DetectionSpawnOption spawnOption = null)
    {
        // Runs on the owner, so disabling or destroying the owner stops it.
        return owner.StartCoroutine(CoProgress(option));
    }

    private IEnumerator CoProgress(FunctionActivationOption option)
    {
        FunctionActivationInfo info = new FunctionActivationInfo { total = option.totalWork };
        // current counts 1 to totalWork: with 3, three steps about 0.1 s apart in scaled time.
        // Zero or less goes straight to onComplete.
        for (info.current = 1; info.current <= option.totalWork; info.current++)
        {
            yield return new WaitForSeconds(0.1f);
            option.onStep?.Invoke(info);
        }
        // With a totalWork of 3, current is 4 here: one past the last step.
        option.onComplete?.Invoke(info);
    }
}
