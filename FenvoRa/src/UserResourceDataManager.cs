using System.Collections.Generic;

/// <summary>
/// The collectables the player holds: the fish caught so far.
/// </summary>
public class UserResourceDataManager
{
    public static readonly UserResourceDataManager Instance = new UserResourceDataManager();

    /// <summary>
    /// The caught fish of this id; null when it was never caught. With refresh false the caught
    /// list read before is used.
    /// </summary>
    public Fish.Info? FindByKey(int resourceType, bool refresh)
    {
        if (refresh || caught == null)
            DBManager.LoadCatchedFishInfos(out caught);
        Fish.Info info;
        return caught.TryGetValue(resourceType, out info) ? info : (Fish.Info?)null;
    }

    private Dictionary<int, Fish.Info> caught;
}
