using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs callbacks after a delay on one object kept across scenes.
/// </summary>
public class HandyRoutine : MonoBehaviour
{
    private static HandyRoutine _instance;

    private static HandyRoutine Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("HandyRoutine");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<HandyRoutine>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// A zero or negative delay still waits for the next frame.
    /// </summary>
    public static Coroutine SetTimeout(float seconds, Action callback)
    {
        return Instance.StartCoroutine(CoTimeout(seconds, callback));
    }

    private static IEnumerator CoTimeout(float seconds, Action callback)
    {
        if (seconds > 0f)
            yield return new WaitForSeconds(seconds);
        else
            yield return null;

        callback?.Invoke();
    }

    public static Coroutine DelayCall(float seconds, Action callback)
    {
        return SetTimeout(seconds, callback);
    }

    public static HandyRoutine S => Instance;

    public Coroutine Wait(float seconds, Action callback)
    {
        return SetTimeout(seconds, callback);
    }
}
