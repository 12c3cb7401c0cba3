/// <summary>
/// The digits of an amount as the money and gear counters show them; the callers insert the
/// thousands dot themselves.
/// </summary>
public static class CumulativeDigitNumbers
{
    public static string GetCumulativeDigitNumbersString(int value)
    {
        return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
