/*
 * Static touch helpers: a get-only touch count, a phase check for one touch id, and a touch by
 * index.
 */
using UnityEngine;

public class InputTouch
{
    public static int touchCount
    {
        get;
    }

    public static bool TouchEvent(int id, TouchPhase phase)
    {
        return default;
    }

    public static Touch GetTouch(int index)
    {
        return default;
    }
}
