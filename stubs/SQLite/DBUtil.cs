// Stand-in for the JalvoNor.SQLite database wrapper (outside code): DBUtil, tables as System.Data.DataTable, from the database or from the bundled text tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

namespace JalvoNor.SQLite
{
    public static class DBUtil
    {
        // The table as the database holds it; a table the database does not have (yet) comes from
        // the bundled data.
        public static DataTable GetDataTable(string tableName)
        {
            using (Client client = new Client())
            {
                if (client.Statement.HasTable(tableName))
                {
                    return client.Statement.GetIDataTable(tableName);
                }
            }
            return ReadBundledTable(tableName);
        }

        // Bundled table: Resources/<name>.tsv, tab-separated; line 1 the column names, line 2 their
        // types (INTEGER, REAL or TEXT), then one line per row. An empty number cell is NULL.
        internal static DataTable ReadBundledTable(string tableName)
        {
            TextAsset asset = Resources.Load<TextAsset>(tableName);
            if (asset == null)
            {
                Debug.LogWarningFormat("Bundled table \"{0}\" not found", tableName);
                return null;
            }
            string[] lines = asset.text.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();
            DataTable dataTable = new DataTable(tableName);
            if (lines.Length < 2)
            {
                return dataTable;
            }
            string[] names = lines[0].Split('\t');
            string[] types = lines[1].Split('\t');
            for (int i = 0; i < names.Length; ++i)
            {
                dataTable.Columns.Add(names[i], Statement.ClrType(i < types.Length ? types[i] : "TEXT"));
            }
            for (int l = 2; l < lines.Length; ++l)
            {
                string[] cells = lines[l].Split('\t');
                DataRow row = dataTable.NewRow();
                for (int i = 0; i < names.Length; ++i)
                {
                    string cell = i < cells.Length ? cells[i] : "";
                    Type type = dataTable.Columns[i].DataType;
                    if (type == typeof(string))
                        row[i] = cell;
                    else if (cell.Length == 0)
                        row[i] = DBNull.Value;
                    else
                        row[i] = Convert.ChangeType(cell, type, CultureInfo.InvariantCulture);
                }
                dataTable.Rows.Add(row);
            }
            return dataTable;
        }

        // Every bundled table: the .tsv files of the Resources folder whose second line names the types.
        internal static List<string> GetBundledTableNames()
        {
            List<string> names = new List<string>();
            if (Directory.Exists(Engine.ResourcesPath))
            {
                foreach (string file in Directory.GetFiles(Engine.ResourcesPath, "*.tsv"))
                {
                    string[] lines = File.ReadLines(file).Take(2).ToArray();
                    if (lines.Length == 2 && lines[1].TrimEnd('\r').Split('\t').All(t => t == "INTEGER" || t == "REAL" || t == "TEXT"))
                    {
                        names.Add(Path.GetFileNameWithoutExtension(file));
                    }
                }
                names.Sort(StringComparer.Ordinal);
            }
            return names;
        }
    }
}
