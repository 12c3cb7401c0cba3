using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts looked up by string key from the bundled "Localization" table: a header line
/// "key, then one column per E.Language name", then one row per key, tab-separated.
/// </summary>
public static class LocalizationManager
{
    private static Dictionary<string, string[]> rows;
    private static string[] header;

    /// <summary>
    /// The text of the key in the current language; a key the table lacks comes back as it is.
    /// </summary>
    public static string GetText(string key)
    {
        if (rows == null)
        {
            Load();
        }
        string[] row;
        if (rows.TryGetValue(key, out row))
        {
            for (int column = 1; column < header.Length && column < row.Length; column++)
            {
                E.Language language;
                if (System.Enum.TryParse(header[column], out language) && language == Global.language)
                {
                    return TextUtil.Replace(row[column]);
                }
            }
        }
        return key;
    }

    private static void Load()
    {
        rows = new Dictionary<string, string[]>();
        header = new string[0];
        TextAsset asset = Resources.Load<TextAsset>("Localization");
        if (asset == null || string.IsNullOrEmpty(asset.text))
        {
            return;
        }
        string[] lines = asset.text.Replace("\r", "").Split('\n');
        header = lines[0].Split('\t');
        for (int i = 1; i < lines.Length; i++)
        {
            string[] row = lines[i].Split('\t');
            if (row[0].Length > 0)
            {
                rows[row[0]] = row;
            }
        }
    }
}
