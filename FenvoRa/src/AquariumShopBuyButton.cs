using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop's buy button: shows the price and the buy action's rank.
/// </summary>
public class AquariumShopBuyButton : MonoBehaviour
{
    [SerializeField]
    private Text _priceText;

    public void Set(int price, int discountPrice, RankType rankType, int rankValue)
    {
        _priceText.text = price.ToString();
    }
}
