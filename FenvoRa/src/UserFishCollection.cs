/// <summary>
/// A FishCollectionTable row: a level and a catch count.
/// </summary>
[SQLite.Table("FishCollectionTable")]
public class UserFishCollection
{
    public int level;
    public int catched_count;
}
