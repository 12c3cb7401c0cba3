using UnityEngine;

/// <summary>
/// The terms and privacy popup the scene changer holds (its text and buttons are shown through Popup.ShowPopupTerms).
/// </summary>
public class Popup_Terms : MonoBehaviour
{
}
