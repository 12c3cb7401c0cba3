using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The costume popup: the costumes on a carousel and the currency the chosen one is paid in.
/// </summary>
public class UICostumePopup : MonoBehaviour
{
    public static UICostumePopup instance;

    public UIScrollSnap_Costume scrollSnap;

    public Image[] currencyImages;

    public int currencyIndex;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Highlights the currency of the chosen costume: 0 coins, 1 rubber, 2 sweat.
    /// </summary>
    public void OnSelectCurrency(int index)
    {
        currencyIndex = index;
        for (int i = 0; i < currencyImages.Length; i++)
            currencyImages[i].gameObject.SetActive(i == index);
    }
}
