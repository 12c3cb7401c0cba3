/// <summary>
/// Holds one AquaBoostTable row: a gear_rate paired with a min_exp to max_exp range.
/// </summary>
[JalvoNor.SQLite.Table("AquaBoostTable")]
public class AquariumBoostRawData {
    public int id;

    public int min_exp;

    public int max_exp;

    public float gear_rate;
}
