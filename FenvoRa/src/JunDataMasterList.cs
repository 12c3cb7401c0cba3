using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The June event's data rows, read from the bundled "JunData" table (one row a line).
/// </summary>
public class JunDataMasterList
{
    private static JunDataMasterList _instance;
    public static JunDataMasterList Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new JunDataMasterList();
            }
            return _instance;
        }
    }

    public List<string[]> rows = new List<string[]>();

    public void LoadJunData()
    {
        // Each load replaces earlier rows rather than adding to them.
        rows.Clear();
        TextAsset asset = Resources.Load<TextAsset>("JunData");
        // A missing or empty asset leaves rows empty.
        if (asset == null || string.IsNullOrEmpty(asset.text))
        {
            return;
        }
        foreach (string line in asset.text.Split('\n'))
        {
            // Trim also drops the '\r' of Windows line ends; blank lines are skipped and cells
            // split on tabs.
            string row = line.Trim();
            if (row.Length > 0)
            {
                rows.Add(row.Split('\t'));
            }
        }
    }
}
