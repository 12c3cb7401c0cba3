/// <summary>
/// Screen names of the single popups.
/// </summary>
public static class ScreenNameString
{
    public const string single_pop_fall_option_save = "single_pop_fall_option_save";
}
