/// <summary>
/// A key/value row of the adjust save table, and the values DBManager reads from it.
/// </summary>
[SQLite.Table("AdjustSaveTable")]
public class AdjustSaveData
{
    public string key;
    public string value;

    public int stageBalanceStar;
    public int stageStarNum;
}
