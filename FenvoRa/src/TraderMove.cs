/// <summary>
/// The trader's moves on the home island.
/// </summary>
public enum TraderMove
{
    Enter,
    Happy,
    Dance
}
