// Stand-in for the JalvoNor.SQLite database wrapper (outside code): Client, one connection to the game's database file, handed on to sqlite-net-pcl.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using SQLiteConnection = SQLite.SQLiteConnection;

namespace JalvoNor.SQLite
{
    public class Client : IDisposable
    {
        public const string FileName = "GameData.db";

        const int SQLITE_DBCONFIG_DQS_DML = 1013;

        static readonly object openLock = new object();

        internal readonly SQLiteConnection connection;

        public Statement Statement { get; private set; }

        public static string DatabasePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

        // Opens (and creates) the database file. A brand-new file gets every bundled table, as the
        // shipped app's bundled database would bring them.
        public Client()
        {
            lock (openLock)
            {
                string path = DatabasePath;
                bool isNew = !File.Exists(path);
                connection = new SQLiteConnection(path);
                connection.BusyTimeout = TimeSpan.FromSeconds(5);
                // The game's SQL quotes some text with double quotes; this SQLite build turns that off by default.
                SQLitePCL.raw.sqlite3_db_config(connection.Handle, SQLITE_DBCONFIG_DQS_DML, 1, out int dqs);
                Statement = new Statement(this);
                if (isNew)
                {
                    foreach (string tableName in DBUtil.GetBundledTableNames())
                    {
                        Statement.CopyDataTable(DBUtil.ReadBundledTable(tableName), tableName);
                    }
                }
            }
        }

        public Table<T> Table<T>()
        {
            RowMap map = RowMap.Get(typeof(T));
            EnsureTable(map);
            return new Table<T>(this, map);
        }

        // Inserts the object's members that the table has as columns.
        public int Insert(object obj)
        {
            RowMap map = RowMap.Get(obj.GetType());
            EnsureTable(map);
            HashSet<string> tableColumns = new HashSet<string>(Statement.GetColumns(map.TableName).Select(c => c.Key), StringComparer.OrdinalIgnoreCase);
            List<RowColumn> columns = map.Columns.Where(c => tableColumns.Contains(c.Name)).ToList();
            if (columns.Count == 0)
            {
                return connection.Execute("INSERT INTO " + Statement.Quote(map.TableName) + " DEFAULT VALUES");
            }
            string sql = "INSERT INTO " + Statement.Quote(map.TableName)
                + " (" + string.Join(", ", columns.Select(c => Statement.Quote(c.Name))) + ")"
                + " VALUES (" + string.Join(", ", columns.Select(c => "?")) + ")";
            return connection.Execute(sql, columns.Select(c => Statement.ToDbValue(c.GetValue(obj))).ToArray());
        }

        // The where text is the caller's own SQL; the new values go in as parameters.
        public int UpdateValue(string tableName, string[] columns, object[] values, string where)
        {
            string sql = "UPDATE " + Statement.Quote(tableName)
                + " SET " + string.Join(", ", columns.Select(c => Statement.Quote(c) + " = ?"))
                + Statement.WhereClause(where);
            return connection.Execute(sql, values.Select(Statement.ToDbValue).ToArray());
        }

        public void ExecuteBegin()
        {
            connection.BeginTransaction();
        }

        public void ExecuteCommit()
        {
            connection.Commit();
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        // A table the database does not have yet is created empty from the row class.
        void EnsureTable(RowMap map)
        {
            if (map.Columns.Count == 0 || Statement.HasTable(map.TableName))
            {
                return;
            }
            connection.Execute("CREATE TABLE IF NOT EXISTS " + Statement.Quote(map.TableName)
                + " (" + string.Join(", ", map.Columns.Select(c => Statement.Quote(c.Name) + " " + Statement.SqlType(c.Type))) + ")");
        }
    }
}
