/// <summary>
/// The look of a common message popup.
/// </summary>
public enum PopupType
{
    SmallPopUpLeft,
}
