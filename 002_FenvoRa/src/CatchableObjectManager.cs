using UnityEngine;
using System.Collections.Generic;

public class CatchableObjectManager : MonoBehaviour
{
    private static CatchableObjectManager _instance;

    public static CatchableObjectManager instance
    {
        get
        {                
            return null;
        }
    }

    /// <summary>
    /// A value of false keeps the id registered but inactive, which is different from the id being
    /// absent.
    /// </summary>
    public Dictionary<int, bool> activeIdList;             // <id, isActive>

    /// <summary>
    /// Objects are cached by int id, while lookup by GameObject goes through GetCachedObject.
    /// </summary>
    public Dictionary<int, CatchableObject> cachedObject;

    /// <summary>
    /// A static constructor runs once, before the first use of the type.
    /// </summary>
    static CatchableObjectManager()
    {

    }

    private void Awake()
    {

    }

    public CatchableObject GetCachedObject(GameObject obj)
    {
        return null;
    }

    public void DisableObject(int id)
    {

    }

    public int GetActiveIndex()
    {
        return -1;
    }
}
