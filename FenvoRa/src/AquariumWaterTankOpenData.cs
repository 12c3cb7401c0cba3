
/// <summary>
/// Maps a tank to the level that unlocks it.
/// </summary>
public class AquariumWaterTankOpenData
{
    public int tankID;

    /// <summary>
    /// 해금 조건 레벨
    /// </summary>
    public int openLevel;
}
