/*
 * Asks AdWrapper.Inst to show a video ad and passes its bool result to the caller's callback,
 * which is held in a static field.
 */
using System;
using Cysharp.Threading.Tasks;
using MiniJSON;
using QFramework;
using SRDebugger.Internal;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class StoreAdShower
{
    public const int ADD_COUNT = 3;
    /// <summary>
    /// Holds only the latest callback, so a second ShowAd replaces the first.
    /// </summary>
    private static Action<bool> _additionalCallback;

    public static void ShowAd(Action<bool> additionalCallback)
    {
        _additionalCallback = additionalCallback;
        var mng = AdWrapper.Inst;
        mng.ShowVideoAd(Callback);
    }

    private static void Callback(bool result)
    {
        _additionalCallback(result);
    }
}
