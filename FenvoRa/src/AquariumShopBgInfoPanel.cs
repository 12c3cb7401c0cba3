using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop's info panel for tank backgrounds: its buttons raise the actions with the background's id.
/// </summary>
public class AquariumShopBgInfoPanel : MonoBehaviour
{
	public System.Action<int> onBgBuyButtonClicked, onBgSetButtonClicked, onBgOutButtonClicked;
	[SerializeField]
	private Text _nameText, _fishCapacityText;
	[SerializeField]
	private Image _bgImage;
	[SerializeField]
	private AquariumShopBuyButton _buyButton;
	[SerializeField]
	private DimmableButton _setButton;
	private AquariumShopBgData _data;

	public void Set(AquariumShopBgData data)
	{
		_data = data;
		_nameText.text = Global.GetText(data.nameKey);
		_fishCapacityText.text = data.fishCapacity.ToString();
		_bgImage.sprite = data.bgSprite;
		// The buy button shows only the price. The other arguments are zero or NONE.
		_buyButton.Set(data.price, 0, RankType.NONE, 0);
		// Hidden once the background can no longer be bought.
		_buyButton.gameObject.SetActive(data.buyable);
		// Dimmed unless the background can be put in the tank now.
		_setButton.SetActiveButton(data.Putable);
	}

	public void OnBgBuyButtonClicked()
	{
		// Needs Set to have run, because _data is read here.
		onBgBuyButtonClicked?.Invoke(_data.bgId);
	}

	public void OnBgSetButtonClicked()
	{
		onBgSetButtonClicked?.Invoke(_data.bgId);
	}
}
