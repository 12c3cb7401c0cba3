using UnityEngine;

/// <summary>
/// The event of the current day; instance is null on days without one.
/// </summary>
public class DayEvent : MonoBehaviour
{
    public static DayEvent instance;

    public E.DayEvent Type;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
