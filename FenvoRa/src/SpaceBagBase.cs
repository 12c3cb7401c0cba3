/// <summary>
/// The spare air the diver carries in the space bag.
/// </summary>
public static class SpaceBagBase
{
    public static float StoredOxygen;
}
