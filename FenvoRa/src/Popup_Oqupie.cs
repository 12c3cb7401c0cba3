using UnityEngine;

/// <summary>
/// The dream-stage event popup on the home screen.
/// </summary>
public class Popup_Oqupie : HomePopup
{
}
