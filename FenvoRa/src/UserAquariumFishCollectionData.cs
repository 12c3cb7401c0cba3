/// <summary>
/// A UserAquariumFishCollectionTable row holding only a level.
/// </summary>
[SQLite.Table("UserAquariumFishCollectionTable")]
public class UserAquariumFishCollectionData
{
    public int level;
}
