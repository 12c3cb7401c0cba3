using UnityEngine;

/// <summary>
/// T must be a MonoBehaviour, so the cached instance is a scene component.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;
    public static T instance
    {
        get
        {
            return null;
        }
    }
}
