using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the power and boost items used in a moment and writes them out as breadcrumbs in the log.
/// </summary>
public class BreadcrumbsManager
{
    /// <summary>
    /// Created on first use; there is one per run.
    /// </summary>
    private static BreadcrumbsManager _instance;
    public static BreadcrumbsManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new BreadcrumbsManager();
            return _instance;
        }
    }

    private readonly List<int> _powers = new List<int>();
    private readonly List<int> _boosts = new List<int>();

    public void AddPower(int item)
    {
        _powers.Add(item);
    }

    public void AddBoost(int item)
    {
        _boosts.Add(item);
    }

    public void DumpPower()
    {
        Dump("power", _powers);
    }

    public void DumpBoost()
    {
        Dump("boost", _boosts);
    }

    private static void Dump(string kind, List<int> items)
    {
        // An empty list writes nothing to the log.
        if (items.Count == 0)
            return;

        List<string> names = new List<string>();
        foreach (int item in items)
            names.Add(((E.ConsumableItem)item).ToString());
        Debug.Log("[breadcrumb] " + kind + ": " + string.Join(", ", names));
        // Cleared after logging, so each dump shows only the items added since the previous one.
        items.Clear();
    }
}
