/// <summary>
/// The harpoons the player owns (those with a level).
/// </summary>
public class UserHarpoonDataManager
{
    public static readonly UserHarpoonDataManager Instance = new UserHarpoonDataManager();

    public HarpoonGun.Info? FindByKey(int harpoonType)
    {
        if (Global.harpoonLevelDic == null || !Global.harpoonLevelDic.ContainsKey(harpoonType))
            return null;
        return DBManager.GetHarpoonInfo(harpoonType);
    }
}
