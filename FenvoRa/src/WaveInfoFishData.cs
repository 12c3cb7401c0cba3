/// <summary>
/// One fish entry for a wave: fish id, a catched flag and a mission flag.
/// </summary>
public struct WaveInfoFishData
{
    public int fishId;
    public bool catched;
    public bool mission;
}
