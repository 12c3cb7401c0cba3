/// <summary>
/// State of the main screen shared with its panels.
/// </summary>
public static class UIMain
{
    // Set while the main screen's tutorial runs; the panels then ignore their own input.
    public static bool isTutorial;
}
