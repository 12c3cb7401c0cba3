using UnityEngine;
using UnityEngine.UI;

public class UIItem_IAP : MonoBehaviour
{
	public bool SetText
	{
		get
		{
			return this._setText;
		}
	}

	/// <summary>
	/// Saves the button's color at Awake so SetToInitColor can restore it after it has been tinted.
	/// </summary>
	private void Awake()
	{
		this._initColor = this.buttonImage.color;
	}

	public void SetToInitColor()
	{
		this.buttonImage.color = this._initColor;
	}

	[SerializeField]
	private bool _setText = true;

	public Text titleText;

	public Text priceText;

	public ParticleSystem particle;

	public Image buttonImage;

	private Color _initColor;

	/// <summary>
	/// The product this item sells.
	/// </summary>
	public E.IAPItem item;

	/// <summary>
	/// Shows the store's price of the product once the store has listed it.
	/// </summary>
	public void Refresh()
	{
		this.SetToInitColor();
		if (!this._setText)
			return;
		FenvoRa.SDK.IAP.ProductItem product = Managers.iap.products.Find(x => x.product.definition.id == IAPProductInfo.IAPProductIDs[(int)this.item]);
		this.priceText.text = product != null ? product.price : "";
	}
}
