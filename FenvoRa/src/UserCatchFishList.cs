/// <summary>
/// One catch record; a fish counts as caught once it has a row here.
/// </summary>
[SQLite.Table("CatchFishTable")]
public class UserCatchFishList
{
    public int fishId;
}
