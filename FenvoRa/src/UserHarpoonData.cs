/// <summary>
/// A HarpoonTable row: a harpoon id and its level.
/// </summary>
[SQLite.Table("HarpoonTable")]
public class UserHarpoonData
{
    public int id;
    public int level;
}
