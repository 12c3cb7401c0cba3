using System.Collections.Generic;

/// <summary>
/// One row of the text table: its text by language.
/// </summary>
public class GameData_TextRow
{
    public int id;
    public Dictionary<E.Language, string> texts = new Dictionary<E.Language, string>();

    /// <summary>
    /// The text in the given language; a language the row lacks falls back to English, then to an
    /// empty text.
    /// </summary>
    public string GetText(E.Language language)
    {
        string text;
        if (texts.TryGetValue(language, out text))
        {
            return text;
        }
        if (texts.TryGetValue(E.Language.English, out text))
        {
            return text;
        }
        return string.Empty;
    }
}
