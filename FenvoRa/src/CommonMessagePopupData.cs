using System;

/// <summary>
/// What a common message popup shows: its message, its confirm button and what that does, and whether
/// the second button only closes the popup.
/// </summary>
public class CommonMessagePopupData
{
    public string Message;
    public string Button1String;
    public bool Button2ActionClose;
    public Action ConfirmAction;
    public PopupType PopUpType;
    public int ContentFontSize;
    // The name the popup is logged under instead of being shown in the debug view.
    public string hideDebugView;
}
