using System.Collections.Generic;

/// <summary>
/// A collectable of the sea (a fish or a treasure); resourceType is its id.
/// </summary>
public class ResourceMaster
{
    public enum ResourceGroup
    {
        Fish,
        Treasure,
    }

    public int resourceType;

    public ResourceGroup group;

    /// <summary>
    /// The collectables of these groups: the fish of the fish table (no treasure is bundled).
    /// </summary>
    public DataArrayByRawMaster<ResourceMaster> GetMasterArray(params ResourceGroup[] groups)
    {
        List<ResourceMaster> rows = new List<ResourceMaster>();
        if (System.Array.IndexOf(groups, ResourceGroup.Fish) >= 0)
        {
            Dictionary<int, Fish.Info> fishes;
            DBManager.LoadFishInfos(out fishes);
            foreach (int id in fishes.Keys)
                rows.Add(new ResourceMaster { resourceType = id, group = ResourceGroup.Fish });
        }
        return new DataArrayByRawMaster<ResourceMaster>(rows);
    }
}
