using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The costume popup: the costumes of the costume table on a carousel, and the currency the
/// chosen one is paid in.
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
    /// Puts the whole-body costumes on the carousel's items, in table order.
    /// </summary>
    void Start()
    {
        Dictionary<E.CostumeType, CostumeManager.Info> infos;
        DBManager.GetCostumeInfo(out infos);
        List<KeyValuePair<E.CostumeType, CostumeManager.Info>> costumes = infos.Where(x => x.Key < E.CostumeType.CAP).ToList();
        scrollSnap.Init(Mathf.Min(costumes.Count, scrollSnap.itemList.Count));
        for (int i = 0; i < costumes.Count && i < scrollSnap.itemList.Count; i++)
        {
            scrollSnap.itemList[i].index = (int)costumes[i].Key;
            scrollSnap.itemList[i].Init(costumes[i].Key, costumes[i].Value);
        }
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
