using System.Collections.Generic;

/// <summary>
/// A key/value row of the save table, and the values DBManager reads from it.
/// </summary>
[SQLite.Table("SaveTable")]
public class SaveData
{
    public string key;
    public string value;

    public int day;
    public int harpoonAirLevel;
    public int money;

    public Dictionary<int, UserCostumeData> capCostumeDic = new Dictionary<int, UserCostumeData>();
    public Dictionary<int, UserCostumeData> suitCostumeDic = new Dictionary<int, UserCostumeData>();
    public Dictionary<int, UserCostumeData> finCostumeDic = new Dictionary<int, UserCostumeData>();
    public Dictionary<int, UserCostumeData> gloveCostumeDic = new Dictionary<int, UserCostumeData>();
}
