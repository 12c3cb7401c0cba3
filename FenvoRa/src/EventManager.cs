using System;
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// Listeners by event key.
/// </summary>
public static class EventManager<T>
{
    /// <summary>
    /// Every T gets its own static table, so keys of different types never mix.
    /// </summary>
    static readonly Dictionary<T, UnityAction> events = new Dictionary<T, UnityAction>();

    public static void StartListening(T key, UnityAction listener)
    {
        UnityAction current;
        // A missing key yields null, and null plus the listener is just the listener.
        events.TryGetValue(key, out current);
        events[key] = current + listener;
    }

    public static void StopListening(T key, UnityAction listener)
    {
        UnityAction current;
        // The key stays even after its last listener goes, mapped to null.
        if (events.TryGetValue(key, out current))
            events[key] = current - listener;
    }

}
