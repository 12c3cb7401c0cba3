/*
 * Hands out small integer ids to catchable objects and tracks which ids are in use, alongside a
 * cache of objects by id. GetActiveIndex marks an id active and DisableObject frees it, after
 * which the lowest freed id is handed out again. ActiveCount counts the ids still marked active.
 */
using UnityEngine;
using System.Collections.Generic;

public class CatchableObjectManager : MonoBehaviour
{
    private static CatchableObjectManager _instance;

    public static CatchableObjectManager instance
    {
        get
        {
            // Falls back to a scene search when accessed before Awake has run, and returns null if
            // no such object exists.
            if (_instance == null)
                _instance = FindObjectOfType<CatchableObjectManager>();
            return _instance;
        }
    }

    public Dictionary<int, bool> activeIdList;             // <id, isActive>

    public Dictionary<int, CatchableObject> cachedObject;

    static CatchableObjectManager()
    {

    }

    private void Awake()
    {
        _instance = this;
        activeIdList = new Dictionary<int, bool>();
        cachedObject = new Dictionary<int, CatchableObject>();
    }

    public CatchableObject GetCachedObject(GameObject obj)
    {
        // Linear scan over the cache, so its cost grows with the number of cached objects.
        foreach (CatchableObject cached in cachedObject.Values)
        {
            if (cached != null && cached.gameObject == obj)
                return cached;
        }
        return null;
    }

    public void DisableObject(int id)
    {
        // Unknown ids are ignored rather than added.
        if (activeIdList.ContainsKey(id))
            activeIdList[id] = false;
    }

    /// <summary>
    /// Takes the first inactive id, or a new one, and marks it active.
    /// </summary>
    public int GetActiveIndex()
    {
        int id = 0;
        // Trace: with {0: true, 1: false, 2: true} the loop stops at 1 and returns 1; with {0:
        // true} it returns 1 and adds it.
        while (activeIdList.ContainsKey(id) && activeIdList[id])
            id++;
        activeIdList[id] = true;
        return id;
    }

    /// <summary>
    /// Objects still in play.
    /// </summary>
    public int ActiveCount
    {
        get
        {
            int count = 0;
            // Freed ids stay in the dictionary as false, so they are skipped here.
            foreach (bool isActive in activeIdList.Values)
                if (isActive) count++;
            return count;
        }
    }
}
