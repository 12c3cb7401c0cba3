using UnityEngine;

/// <summary>
/// Lights a button's highlight child (its first child) on or off.
/// </summary>
public class HighlightCtrl : MonoBehaviour
{
    public bool isHighlighted;

    public void SetHighlight(bool value)
    {
        isHighlighted = value;
        if (transform.childCount > 0)
            transform.GetChild(0).gameObject.SetActive(value);
    }
}
