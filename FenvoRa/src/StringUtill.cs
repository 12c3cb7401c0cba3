/// <summary>
/// Formats of numbers shown on screen.
/// </summary>
public static class StringUtill
{
    /// <summary>
    /// A score with thousands separators, e.g. 1234567 as "1,234,567".
    /// </summary>
    public static string GetScoreText(long score)
    {
        return score.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
    }
}
