/// <summary>
/// A ConsumableItemTable row: an item id and its level.
/// </summary>
[SQLite.Table("ConsumableItemTable")]
public class UserConsumableItemData
{
    public int id;
    public int level;
}
