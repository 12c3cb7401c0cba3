using UnityEngine;

/// <summary>
/// Text shown while an item is selected; ORItemChange switches to the "or" line of a choice.
/// </summary>
public class ItemSelectText : MonoBehaviour
{
    public GameObject defaultText;
    public GameObject orText;

    public void ORItemChange(bool isOr)
    {
        defaultText.SetActive(!isOr);
        orText.SetActive(isOr);
    }
}
