using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A cell can be flagged empty regardless of the value in year.
/// </summary>
public class YearScrollCellData : ISUIScrollData
{
    public bool empty;
    public int year;
}
