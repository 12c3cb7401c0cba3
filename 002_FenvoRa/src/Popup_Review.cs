using UnityEngine;

/// <summary>
/// The rate-the-game popup on the home screen (its asking flow belongs to the review job).
/// </summary>
public class Popup_Review : HomePopup
{
}
