using System.Collections.Generic;

/// <summary>
/// One collection level and the fish ids it asks for.
/// </summary>
public class CollectionInfo
{
    public int level;
    public List<int> fishIDList = new List<int>();
}
