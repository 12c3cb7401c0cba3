using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads the bundled data files (tab separated: a header of field names, then rows) into objects.
/// </summary>
public class FileManager
{
    public static readonly FileManager instance = new FileManager();

    /// <summary>
    /// The first row of the file that matches; false when none does.
    /// </summary>
    public bool FindData<T>(string fileName, Func<T, bool> match, out T result) where T : new()
    {
        result = default(T);
        TextAsset asset = Resources.Load<TextAsset>(fileName);
        if (asset == null)
            return false;

        string[] lines = asset.text.Replace("\r", "").Split('\n');
        string[] header = lines[0].Split('\t');
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Length == 0)
                continue;
            string[] cols = lines[i].Split('\t');
            T row = new T();
            for (int c = 0; c < header.Length && c < cols.Length; c++)
            {
                FieldInfo field = typeof(T).GetField(header[c]);
                if (field != null && cols[c].Length > 0)
                    field.SetValue(row, Convert.ChangeType(cols[c], field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
            }
            if (match(row))
            {
                result = row;
                return true;
            }
        }
        return false;
    }
}
