using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks to buy one product of the in-app store and starts the purchase.
/// </summary>
public class PopupPurchare : MonoBehaviour
{
    public Text titleText;

    public Text priceText;

    private FenvoRa.SDK.IAP.ProductItem item;

    public void Init(FenvoRa.SDK.IAP.ProductItem item, RectTransform parent, Vector2 size, Vector2 scrollPos)
    {
        this.item = item;
        // false keeps the popup's local layout instead of its world position.
        transform.SetParent(parent, false);
        // Either text may be left unwired; its value is then not shown.
        if (titleText != null)
            titleText.text = item.product.definition.id;
        if (priceText != null)
            priceText.text = item.price;
        gameObject.SetActive(true);
    }

    public void OnClick_Buy()
    {
        // The fail popup flag and the pending product are set before BuyProduct is called.
        IapCallbacks.SetShowFailPopup(true);
        Managers.iap.pending_Product = item;
        Managers.iap.BuyProduct(item.product.definition.id);
        // The popup hides as soon as the purchase starts.
        gameObject.SetActive(false);
    }

    public void OnClick_Close()
    {
        gameObject.SetActive(false);
    }
}
