/// <summary>
/// What the player gained in the current round: gold and bonus pearls.
/// </summary>
[System.Serializable]
public class PlayerStatHandler
{
    public int Gold;
    public int bonusPearl;
}
