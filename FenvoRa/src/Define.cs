/// <summary>
/// Display formats shared by the UI.
/// </summary>
public static class Define
{
    // Days, hours, minutes, seconds of a remaining time (TimeManager.GetRestTime).
    public const string time_span_string = "{0}d {1:00}:{2:00}:{3:00}";
}
