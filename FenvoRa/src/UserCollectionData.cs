/// <summary>
/// How many fish of one collection level have been caught.
/// </summary>
public class UserCollectionData
{
    public int level;
    public int catchedCount;
}
