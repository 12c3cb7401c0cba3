/*
 * Holds one AquaBgTable row. AquariumBackgroundData turns its fish_capacity, bg_thumbnail and
 * bg_object into capacity, sprite and prefab.
 */
using UnityEngine;

[JalvoNor.SQLite.Table("AquaBgTable")]
public class AquariumBackgroundRawData {
    public int id;

    public int name;

    public int fish_capacity;

    public int cost_value;

    public AquariumObjCostType cost_type;

    public int bg_desc;

    public string bg_thumbnail;

    public string bg_object;

    public Color bg_color;

    public string circular_thumbnail;

    public string assetName;

    /// <summary>
    /// Fish.HabitType value.
    /// </summary>
    public int habit;
}
