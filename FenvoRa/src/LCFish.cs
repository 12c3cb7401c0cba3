/// <summary>
/// A fish's master row by id: its rank follows the fish's level.
/// </summary>
public class LCFish
{
    public int id;
    public int Rank;

    public LCFish(int id)
    {
        this.id = id;
        foreach (var stageFishes in DataManager.instance.allFishDatas)
        {
            Fish.Info info;
            if (stageFishes.TryGetValue(id, out info))
                Rank = UnityEngine.Mathf.Clamp(info.level - 1, 0, 3);
        }
    }
}
