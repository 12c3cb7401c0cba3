/// <summary>
/// Where the aquarium is shown from.
/// </summary>
public static class AquariumInfo
{
    /// <summary>
    /// True while the player is in the lobby rather than in a dive.
    /// </summary>
    public static bool isLobby;
}
