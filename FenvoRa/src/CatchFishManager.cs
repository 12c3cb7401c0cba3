using System;
using UnityEngine;

/// <summary>
/// Tells the dive's listeners of every fish caught, before the catch is counted.
/// </summary>
public class CatchFishManager : MonoBehaviour
{
    private static CatchFishManager _instance;

    public static CatchFishManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new GameObject("CatchFishManager").AddComponent<CatchFishManager>();
            return _instance;
        }
    }

    private Action<Fish> _onAnyFishCatchBefore;

    public void AddOnAnyFishCatchBefore(Action<Fish> onCatch)
    {
        _onAnyFishCatchBefore += onCatch;
    }

    public void OnAnyFishCatchBefore(Fish fish)
    {
        _onAnyFishCatchBefore?.Invoke(fish);
    }
}
