/*
 * Scroll list data for one year cell, with a center or normal cell type and a selection callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class YearScrollCellData : ISUIScrollData
{
    public bool empty;
    public int year;

    public enum CELL_TYPE
    {
        NORMAL,
        CENTER,
    }

    public CELL_TYPE type;
    public Action<bool> onSelect;

    public string Year => year.ToString();

    public YearScrollCellData(string year, Action<bool> onSelect, CELL_TYPE type)
    {
        // int.Parse throws on null or non-numeric text, and drops leading zeros, so "007" is
        // stored as 7 and Year returns "7".
        this.year = int.Parse(year);
        this.onSelect = onSelect;
        this.type = type;
    }
}
