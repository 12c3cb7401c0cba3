using System.Collections.Generic;

/// <summary>
/// A harpoon of the harpoon table; harpoonType is its id.
/// </summary>
public class UserHarpoonMaster
{
    public int harpoonType;

    /// <summary>
    /// The harpoons of this type id; -1 gives all of them.
    /// </summary>
    public DataArrayByRawMaster<UserHarpoonMaster> GetUserHarpoonMaster(int harpoonType)
    {
        Dictionary<int, HarpoonGun.Info> harpoons;
        DBManager.LoadHarpoonInfos(out harpoons);
        List<UserHarpoonMaster> rows = new List<UserHarpoonMaster>();
        foreach (int id in harpoons.Keys)
        {
            if (harpoonType == -1 || harpoonType == id)
                rows.Add(new UserHarpoonMaster { harpoonType = id });
        }
        return new DataArrayByRawMaster<UserHarpoonMaster>(rows);
    }
}
