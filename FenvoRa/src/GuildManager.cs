/// <summary>
/// Guild state; fish lent to a guild can't be taken out of their tank. This game has no guilds, so
/// no tank holds guild fish.
/// </summary>
public class GuildManager
{
    public bool CompareGuildFish(int tankID)
    {
        return false;
    }
}
