using System;
using System.Collections.Generic;

/// <summary>
/// The master rows of type T by id, made once each from the id; an instance is a list of rows read
/// by index.
/// </summary>
public class DataArrayByRawMaster<T>
{
    static readonly Dictionary<int, T> rows = new Dictionary<int, T>();

    public static U Get<U>(int id) where U : T
    {
        T row;
        if (!rows.TryGetValue(id, out row))
            rows[id] = row = (T)Activator.CreateInstance(typeof(T), id);
        return (U)row;
    }

    public readonly List<T> list;

    public DataArrayByRawMaster(List<T> list)
    {
        this.list = list;
    }

    public int GetDataSize()
    {
        return list.Count;
    }
}
