/*
 * Keeps named sets of constants in a static lookup: AddSet copies an asset's set name and
 * key/value list into a dictionary keyed by set name, then key, and the static getters read it
 * back. Reads before any AddSet, or of an unknown set or key, log a message and give 0.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class ConstantContainer : ScriptableObject
{
    public static void AddSet(ConstantContainer set)
    {
        foreach (var kv in set.KvList)
            AddValue(set.SetName, kv);
    }

    static void AddValue(string setName, ConstantKeyValue newKv)
    {
        if (_values == null)
            _values = new Dictionary<string, Dictionary<string, ConstantKeyValue>>();

        Dictionary<string, ConstantKeyValue> set;
        if (_values.TryGetValue(setName, out set) == false)
        {
            set = new Dictionary<string, ConstantKeyValue>();
            _values.Add(setName, set);
        }

        // The first entry registered for a key wins; a later asset with the same set name and key
        // leaves it unchanged.
        if (set.TryGetValue(newKv.Key, out _) == false)
            set.Add(newKv.Key, newKv);
    }

    private static Dictionary<string, Dictionary<string, ConstantKeyValue>> _values;

    [SerializeField]
    private string _setName;

    [SerializeField]
    private List<ConstantKeyValue> _list;

    public string SetName => _setName;
    public IEnumerable<ConstantKeyValue> KvList => _list;

    public static int GetIntValue(string setName, string key)
    {
        // The cast truncates toward zero: 2.9 gives 2, -2.9 gives -2.
        return (int)GetValue(setName, key);
    }

    public static float GetValue(string setName, string key)
    {
        if (_values == null || _values.TryGetValue(setName, out var set) == false)
        {
            Debug.Log($"not found value [{setName}-{key}]");
            return 0f;
        }

        if (set.TryGetValue(key, out var val) == false)
        {
            Debug.Log($"not found value [{setName}-{key}]");
            return 0f;
        }
        
        return val.Float;
    }
}
