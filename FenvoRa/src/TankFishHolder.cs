using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The saved fish now in each tank, by tank id.
/// </summary>
public class TankFishHolder
{
    public static TankFishHolder Instance { get; } = new TankFishHolder();

    public List<UserAquariumFishData> this[int tankID]
    {
        get { return UserAquariumData.Instance.allFishDatas.Where(x => x.tankID == tankID).ToList(); }
    }
}
