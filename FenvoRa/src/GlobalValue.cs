using UnityEngine;

/// <summary>
/// One object kept across scenes that runs coroutines for code that has no object of its own.
/// </summary>
public class GlobalValue : MonoBehaviour
{
    static GlobalValue _instance;

    public static GlobalValue Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("GlobalValue");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<GlobalValue>();
            }
            return _instance;
        }
    }
}
