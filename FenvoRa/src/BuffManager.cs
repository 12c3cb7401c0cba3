/// <summary>
/// Counts kept for buffs; Global.GetTraderCount reads how often the trader was met.
/// </summary>
public static class BuffManager
{
    public static int TraderMetCount;
}
