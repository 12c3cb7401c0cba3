/*
 * Generic lazy singleton base. The accessor returns the cached T, otherwise the first T found in
 * the scene, otherwise a new surviving GameObject named after T that carries a fresh T. Instance
 * is an alias.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;
    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    GameObject obj = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(obj);
                    _instance = obj.AddComponent<T>();
                }
            }
            return _instance;
        }
    }

    public static T Instance
    {
        get { return instance; }
    }
}
