using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class ResourceManager : Singleton<ResourceManager>
{
    public Dictionary<string, Object> m_originalResources;
    /// <summary>
    /// Each queue hands back pooled objects in first-in, first-out order.
    /// </summary>
    public Dictionary<string, Queue<Object>> m_resourcePool;
    /// <summary>
    /// Keyed by integer, separate from the string keys used by the other dictionaries.
    /// </summary>
    public Dictionary<int, string> m_restorable;
    private StringBuilder m_stringBuilder;

    /// <summary>
    /// The extension is optional and defaults to an empty string.
    /// </summary>
    public T Load<T>(string file, string path, string extention = "") where T : Object{
        return null;
    }

    public void Push<T>(string file, int count = 1){
    }

    public T Get<T>(string file) where T : Object{
        return null;
    }

    public void Restore<T>(T obj){
    }

    public void Restore(GameObject obj){
    }
}
