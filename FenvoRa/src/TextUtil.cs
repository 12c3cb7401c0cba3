/// <summary>
/// Text table helpers.
/// </summary>
public static class TextUtil
{
    /// <summary>
    /// Turns the escaped line breaks and tabs that the text table stores ("\n", "\t") into real ones.
    /// </summary>
    public static string Replace(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        return text.Replace("\\n", "\n").Replace("\\t", "\t");
    }
}
