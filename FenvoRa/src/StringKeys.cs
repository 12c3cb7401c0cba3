/// <summary>
/// Localization keys of the aquarium shop's messages (see Localization.tsv).
/// </summary>
public static class StringKeys
{
    /// <summary>
    /// Each value must match a key in the text table; changing one loses that text.
    /// </summary>
    public const string BUTTON_CONFIRM_CAPS = "aquarium/Button_Confirm";
    public const string POPUP_DECO_CANNOT_OUT_MESSAGE = "aquarium/Deco_Cannot_Out";
    public const string POPUP_DECO_LOCATION_CAPACITY_SHORTAGE_MESSAGE = "aquarium/Deco_Location_Shortage";
    public const string POPUP_DECO_OUT_MAX_IS_ZERO_MESSAGE = "aquarium/Deco_Out_Max_Zero";
    public const string POPUP_DECO_OUT_MESSAGE = "aquarium/Deco_Out";
    public const string POPUP_FISH_HAS_MORE_FISH_THEN_MAX = "aquarium/Fish_More_Than_Max";
    public const string POPUP_FLOW_HAS_MORE_FISH_THEN_MAX = "aquarium/Flow_More_Than_Max";
}
