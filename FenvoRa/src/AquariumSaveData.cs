/// <summary>
/// Rows of AquariumSaveTable, each a value string stored under a key.
/// </summary>
[SQLite.Table("AquariumSaveTable")]
public class AquariumSaveData
{
    public string key;
    public string value;
}
