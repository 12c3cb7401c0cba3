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
        int index = Global.fishInfoList == null ? -1 : Global.fishInfoList.FindIndex(x => x.id == id);
        Rank = index < 0 ? 0 : UnityEngine.Mathf.Clamp(Global.fishInfoList[index].level - 1, 0, 3);
    }
}
