/// <summary>
/// Answer codes of the game server, as read from ServerState.code.
/// </summary>
public static class ServerAnswer
{
    public const int Success = 0;
}
