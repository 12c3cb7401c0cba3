/// <summary>
/// A ThresholdTable row; sprite and number are both kept as strings.
/// </summary>
[SQLite.Table("ThresholdTable")]
public class ThresholdInfo
{
    public int id;
    public string sprite;
    public string number;
}
