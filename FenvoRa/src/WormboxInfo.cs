/// <summary>
/// The worm box: how many worms it holds.
/// </summary>
public class WormboxInfo
{
    public int capacity;
}
