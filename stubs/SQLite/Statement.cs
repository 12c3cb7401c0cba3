// Stand-in for the JalvoNor.SQLite database wrapper (outside code): Statement, plain SQL on the client's connection (values as parameters).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using UnityEngine;
using SQLite3 = SQLite.SQLite3;
using SQLiteException = SQLite.SQLiteException;

namespace JalvoNor.SQLite
{
    public class Statement
    {
        readonly Client client;

        internal Statement(Client client)
        {
            this.client = client;
        }

        // The values of the given columns, row after row.
        public List<string> GetDataTable(string tableName, string[] columns, string where)
        {
            List<string> list = new List<string>();
            foreach (object[] row in Query(SelectSql(tableName, columns, where), out string[] names))
            {
                foreach (object value in row)
                {
                    list.Add(ToText(value));
                }
            }
            return list;
        }

        // The first matching value, or null when no row matches.
        public string GetValue(string tableName, string[] columns, string where)
        {
            List<object[]> rows = Query(SelectSql(tableName, columns, where), out string[] names);
            return rows.Count == 0 ? null : ToText(rows[0][0]);
        }

        public int GetValueCount(string tableName)
        {
            return client.connection.ExecuteScalar<int>("SELECT COUNT(*) FROM " + Quote(tableName));
        }

        public void DropTable(string tableName)
        {
            client.connection.Execute("DROP TABLE IF EXISTS " + Quote(tableName));
        }

        // Creates the table with the DataTable's columns (when missing) and inserts its rows.
        public void CopyDataTable(DataTable dataTable, string tableName)
        {
            if (dataTable == null || dataTable.Columns.Count == 0)
            {
                Debug.LogWarningFormat("Table \"{0}\" has no data to copy", tableName);
                return;
            }
            List<DataColumn> columns = dataTable.Columns.Cast<DataColumn>().ToList();
            string insert = "INSERT INTO " + Quote(tableName)
                + " (" + string.Join(", ", columns.Select(c => Quote(c.ColumnName))) + ")"
                + " VALUES (" + string.Join(", ", columns.Select(c => "?")) + ")";
            client.connection.RunInTransaction(() =>
            {
                client.connection.Execute("CREATE TABLE IF NOT EXISTS " + Quote(tableName)
                    + " (" + string.Join(", ", columns.Select(c => Quote(c.ColumnName) + " " + SqlType(c.DataType))) + ")");
                foreach (DataRow row in dataTable.Rows)
                {
                    client.connection.Execute(insert, columns.Select(c => ToDbValue(row[c])).ToArray());
                }
            });
            Debug.LogFormat("[db] {0}: {1} rows copied", tableName, dataTable.Rows.Count);
        }

        // The whole table, typed by its declared column types.
        public DataTable GetIDataTable(string tableName)
        {
            DataTable dataTable = new DataTable(tableName);
            foreach (KeyValuePair<string, string> column in GetColumns(tableName))
            {
                dataTable.Columns.Add(column.Key, ClrType(column.Value));
            }
            foreach (object[] row in Query("SELECT * FROM " + Quote(tableName), out string[] names))
            {
                DataRow dataRow = dataTable.NewRow();
                for (int i = 0; i < names.Length; ++i)
                {
                    DataColumn column = dataTable.Columns[names[i]];
                    dataRow[column] = row[i] == null ? DBNull.Value : Convert.ChangeType(row[i], column.DataType, CultureInfo.InvariantCulture);
                }
                dataTable.Rows.Add(dataRow);
            }
            return dataTable;
        }

        internal bool HasTable(string tableName)
        {
            return client.connection.ExecuteScalar<int>("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = ?", tableName) > 0;
        }

        // Column name → declared type, in table order.
        internal List<KeyValuePair<string, string>> GetColumns(string tableName)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            foreach (object[] row in Query("PRAGMA table_info(" + Quote(tableName) + ")", out string[] names))
            {
                list.Add(new KeyValuePair<string, string>(ToText(row[1]), ToText(row[2]) ?? ""));
            }
            return list;
        }

        // Runs a query without parameters and returns its rows as long/double/string/byte[]/null.
        internal List<object[]> Query(string sql, out string[] names)
        {
            var stmt = SQLite3.Prepare2(client.connection.Handle, sql);
            try
            {
                int count = SQLite3.ColumnCount(stmt);
                names = new string[count];
                for (int i = 0; i < count; ++i)
                {
                    names[i] = SQLite3.ColumnName16(stmt, i);
                }
                List<object[]> rows = new List<object[]>();
                SQLite3.Result result;
                while ((result = SQLite3.Step(stmt)) == SQLite3.Result.Row)
                {
                    object[] row = new object[count];
                    for (int i = 0; i < count; ++i)
                    {
                        switch (SQLite3.ColumnType(stmt, i))
                        {
                            case SQLite3.ColType.Integer: row[i] = SQLite3.ColumnInt64(stmt, i); break;
                            case SQLite3.ColType.Float: row[i] = SQLite3.ColumnDouble(stmt, i); break;
                            case SQLite3.ColType.Text: row[i] = SQLite3.ColumnString(stmt, i); break;
                            case SQLite3.ColType.Blob: row[i] = SQLite3.ColumnByteArray(stmt, i); break;
                            default: row[i] = null; break;
                        }
                    }
                    rows.Add(row);
                }
                if (result != SQLite3.Result.Done)
                {
                    throw SQLiteException.New(result, SQLite3.GetErrmsg(client.connection.Handle));
                }
                return rows;
            }
            finally
            {
                SQLite3.Finalize(stmt);
            }
        }

        static string SelectSql(string tableName, string[] columns, string where)
        {
            string cols = columns == null || columns.Length == 0 ? "*" : string.Join(", ", columns.Select(Quote));
            return "SELECT " + cols + " FROM " + Quote(tableName) + WhereClause(where);
        }

        internal static string WhereClause(string where)
        {
            return string.IsNullOrEmpty(where) ? "" : " WHERE " + where;
        }

        internal static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        internal static string ToText(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is byte[] bytes) return System.Text.Encoding.UTF8.GetString(bytes);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        // A value as SQLite stores it: enums and bools as numbers, dates as round-trip text.
        internal static object ToDbValue(object value)
        {
            switch (value)
            {
                case null: return null;
                case DBNull _: return null;
                case Enum e: return Convert.ToInt64(e, CultureInfo.InvariantCulture);
                case bool b: return b ? 1 : 0;
                case DateTime d: return d.ToString("o", CultureInfo.InvariantCulture);
                case Guid g: return g.ToString();
                case char c: return c.ToString();
                case decimal m: return (double)m;
                default: return value;
            }
        }

        internal static string SqlType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum || type == typeof(bool) || type == typeof(byte) || type == typeof(sbyte) || type == typeof(short) || type == typeof(ushort)
                || type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong))
                return "INTEGER";
            if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                return "REAL";
            if (type == typeof(byte[]))
                return "BLOB";
            return "TEXT";
        }

        internal static Type ClrType(string sqlType)
        {
            string t = sqlType.ToUpperInvariant();
            if (t.Contains("INT")) return typeof(int);
            if (t.Contains("REAL") || t.Contains("FLOA") || t.Contains("DOUB")) return typeof(double);
            if (t.Contains("BLOB")) return typeof(byte[]);
            return typeof(string);
        }
    }
}
