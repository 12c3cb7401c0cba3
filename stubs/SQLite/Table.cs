// Stand-in for the JalvoNor.SQLite database wrapper (outside code): Table<T>, the rows of a row type's table (type → table by [Table], public fields and properties → columns).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using SQLiteTableAttribute = SQLite.TableAttribute;
using ColumnAttribute = SQLite.ColumnAttribute;
using IgnoreAttribute = SQLite.IgnoreAttribute;

namespace JalvoNor.SQLite
{
    // Each enumeration reads the table anew; Where returns a list, so it stays usable after the client is closed.
    public class Table<T> : IEnumerable<T>
    {
        readonly Client client;
        readonly RowMap map;

        internal Table(Client client, RowMap map)
        {
            this.client = client;
            this.map = map;
        }

        public IEnumerable<T> Where(Func<T, bool> predicate)
        {
            return Read().Where(predicate).ToList();
        }

        public int Insert(T obj)
        {
            return client.Insert(obj);
        }

        public int Clear()
        {
            return client.connection.Execute("DELETE FROM " + Statement.Quote(map.TableName));
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Read().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        List<T> Read()
        {
            List<T> list = new List<T>();
            List<object[]> rows = client.Statement.Query("SELECT * FROM " + Statement.Quote(map.TableName), out string[] names);
            RowColumn[] columns = names.Select(map.Find).ToArray();
            foreach (object[] row in rows)
            {
                object obj = map.Create();
                for (int i = 0; i < columns.Length; ++i)
                {
                    if (columns[i] != null)
                    {
                        columns[i].SetValue(obj, row[i]);
                    }
                }
                list.Add((T)obj);
            }
            return list;
        }
    }

    internal class RowMap
    {
        static readonly ConcurrentDictionary<Type, RowMap> maps = new ConcurrentDictionary<Type, RowMap>();

        public readonly Type Type;
        public readonly string TableName;
        public readonly List<RowColumn> Columns = new List<RowColumn>();
        readonly ConstructorInfo constructor;

        public static RowMap Get(Type type)
        {
            return maps.GetOrAdd(type, t => new RowMap(t));
        }

        RowMap(Type type)
        {
            Type = type;
            // [JalvoNor.SQLite.Table] (classes and structs), or sqlite-net's [SQLite.Table] (classes).
            string tableName = type.GetCustomAttribute<TableAttribute>(true)?.Name ?? type.GetCustomAttribute<SQLiteTableAttribute>(true)?.Name;
            TableName = !string.IsNullOrEmpty(tableName) ? tableName : type.Name;
            constructor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);

            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!field.IsInitOnly && IsColumnType(field.FieldType) && !field.IsDefined(typeof(IgnoreAttribute), true))
                {
                    Columns.Add(new RowColumn(ColumnName(field), field.FieldType, field.GetValue, field.SetValue));
                }
            }
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0
                    && IsColumnType(property.PropertyType) && !property.IsDefined(typeof(IgnoreAttribute), true))
                {
                    Columns.Add(new RowColumn(ColumnName(property), property.PropertyType, property.GetValue, property.SetValue));
                }
            }
        }

        public RowColumn Find(string columnName)
        {
            return Columns.FirstOrDefault(c => string.Equals(c.Name, columnName, StringComparison.OrdinalIgnoreCase));
        }

        // A row class without a parameterless constructor is made without running one.
        public object Create()
        {
            return constructor != null ? constructor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(Type);
        }

        static string ColumnName(MemberInfo member)
        {
            ColumnAttribute column = member.GetCustomAttribute<ColumnAttribute>(true);
            return column != null && !string.IsNullOrEmpty(column.Name) ? column.Name : member.Name;
        }

        static bool IsColumnType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(byte[]);
        }
    }

    internal class RowColumn
    {
        public readonly string Name;
        public readonly Type Type;
        readonly Func<object, object> getter;
        readonly Action<object, object> setter;

        public RowColumn(string name, Type type, Func<object, object> getter, Action<object, object> setter)
        {
            Name = name;
            Type = type;
            this.getter = getter;
            this.setter = setter;
        }

        public object GetValue(object obj)
        {
            return getter(obj);
        }

        // Sets a stored value, converted to the member's type. A null leaves a value-type member as it is.
        public void SetValue(object obj, object value)
        {
            Type type = Nullable.GetUnderlyingType(Type) ?? Type;
            if (value == null)
            {
                if (!Type.IsValueType || type != Type)
                {
                    setter(obj, null);
                }
                return;
            }
            setter(obj, Convert(value, type));
        }

        static object Convert(object value, Type type)
        {
            string text = value as string;
            if (type.IsEnum)
            {
                if (text != null && !long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out _))
                    return Enum.Parse(type, text, true);
                return Enum.ToObject(type, System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (type == typeof(bool))
            {
                if (text != null && bool.TryParse(text, out bool b))
                    return b;
                return System.Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            }
            if (type == typeof(string))
                return Statement.ToText(value);
            if (type == typeof(DateTime))
                return text != null ? DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind) : new DateTime(System.Convert.ToInt64(value));
            if (type == typeof(Guid))
                return Guid.Parse(Statement.ToText(value));
            if (type == typeof(byte[]))
                return value is byte[] ? value : System.Text.Encoding.UTF8.GetBytes(Statement.ToText(value));
            if (text != null && text.Length == 0)
                return Activator.CreateInstance(type);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
