using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tints a button's image as available (white) or unavailable (grey).
/// </summary>
public class ColorCtrl : MonoBehaviour
{
    public void OnAvailable()
    {
        Image image = GetComponent<Image>();
        if (image != null)
            image.color = Color.white;
    }

    public void OnUnavailable()
    {
        Image image = GetComponent<Image>();
        if (image != null)
            image.color = Color.grey;
    }
}
