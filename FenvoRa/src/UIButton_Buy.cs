/*
 * Drives a shop button that can show a price, a gear count, both, or a notice text, and recolours
 * its background from a fixed palette. SetProductButton stores a title, price and click action,
 * then Refresh redraws from them. Refresh calls SetPrice when there is a price, then SetNoti,
 * which shows the title and sets the final colour. C_FunctionActivates plays a press punch and
 * redraws the same way. SetPrice and SetGear each hide the other label and the notice, while
 * SetAll shows both labels and leaves the notice as it was.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIButton_Buy : MonoBehaviour
{
	/// <summary>
	/// Background colours chosen from isEnable by SetPrice, SetGear and SetAll, and from a
	/// ButtonColor by SetNoti.
	/// </summary>
	public static readonly Color enableColor = new Color(1f, 0.639f, 0f);
	public static readonly Color disableColor = new Color(0.36f, 0.39f, 0.42f);
	public static readonly Color equipColor = new Color(0f, 0.639f, 1f);
	public static readonly Color equipingColor = new Color(0.808f, 0.76f, 0.687f);
	public static readonly Color disableFontColor = new Color(0.77f, 0.82f, 0.84f);

	[SerializeField] public RectTransform myRectTransform = null;
	[SerializeField] public Image buttonBgImage = null;

	[SerializeField] public Text priceText = null;
	[SerializeField] public Text gearText = null;

	[SerializeField] public Text notiText = null;
	[SerializeField] public GameObject notiObject = null;

	public void SetPrice(int price, bool isEnable = true)
	{
		if (gearText != null)
		{
			gearText.gameObject.SetActive(false);
		}

		if (priceText != null)
		{
			priceText.text = price.ToCurrency();
			priceText.gameObject.SetActive(true);
		}

		if (notiText != null)
			notiText.gameObject.SetActive(false);

		if (notiObject != null)
			notiObject.SetActive(false);

		// The text fields are null-checked but buttonBgImage is not, so it has to be assigned even
		// when every text is left empty.
		buttonBgImage.color = isEnable ? enableColor : disableColor;
	}

	public void SetGear(int gear, bool isEnable = true)
	{
		if (priceText != null)
		{
			priceText.gameObject.SetActive(false);
		}

		if (gearText != null)
		{
			gearText.text = gear.ToCurrency();
			gearText.gameObject.SetActive(true);
		}

		if (notiText != null)
			notiText.gameObject.SetActive(false);

		if (notiObject != null)
			notiObject.SetActive(false);

		buttonBgImage.color = isEnable ? enableColor : disableColor;
	}

	public void SetAll(int gear, int price, bool isEnable = true)
	{
		if (priceText != null)
		{
			priceText.text = price.ToCurrency();
			priceText.gameObject.SetActive(true);
		}

		if (gearText != null)
		{
			gearText.text = gear.ToCurrency();
			gearText.gameObject.SetActive(true);
		}

		buttonBgImage.color = isEnable ? enableColor : disableColor;
	}

	public void SetNoti(string text, E.ButtonColor color)
	{
		if (notiText != null)
		{
			notiText.text = text;
			notiText.gameObject.SetActive(true);
		}

		if (notiObject != null)
			notiObject.SetActive(true);

		// Each of the four listed ButtonColor values maps to one palette colour; any other value
		// leaves the background as it was.
		switch (color)
		{
			case E.ButtonColor.equipped:
				buttonBgImage.color = equipColor;
				break;
			case E.ButtonColor.equiping:
				buttonBgImage.color = equipingColor;
				break;
			case E.ButtonColor.enable:
				buttonBgImage.color = enableColor;
				break;
			case E.ButtonColor.disable:
				buttonBgImage.color = disableColor;
				break;
		}
	}

	public Image productImage;
	public bool IsRefund;

	private string _title;
	private string _description;
	private int _price;
	private System.Action _onClick;
	private E.RewardType _rewardType;
	private int _rewardId;
	private float _rewardValue;

	/// <summary>
	/// Shows a product: its title in the player's language and its price. Without an action the
	/// button shows only its title, greyed (or in the equip colour when it is a refund).
	/// </summary>
	public void SetProductButton(string titleKor, string titleEng, int price, string description, E.Language language, System.Action onClick)
	{
		// The title follows Global.language: Korean picks titleKor, and every other language gets
		// titleEng.
		_title = Global.language == E.Language.Korean ? titleKor : titleEng;
		_description = description;
		_price = price;
		_onClick = onClick;
		Refresh();
	}

	public void Refresh()
	{
		// A price of 0 skips SetPrice, so the price label keeps whatever state it had. With money
		// 50 and price 100 the button is disabled even with an action; with money 150 it is
		// enabled.
		if (_price > 0)
			SetPrice(_price, _onClick != null && Global.money >= _price);
		// SetNoti runs last, so its colour replaces the one SetPrice chose. A refund button always
		// shows the equip colour, whatever the money.
		SetNoti(_title, IsRefund ? E.ButtonColor.equipped : (_onClick != null && Global.money >= _price ? E.ButtonColor.enable : E.ButtonColor.disable));
	}

	// What the button stands for (a harpoon id, ...).
	public void C_SetReference(E.RewardType type, int id, float value)
	{
		_rewardType = type;
		_rewardId = id;
		_rewardValue = value;
	}

	// The press of an active button: a short punch, then its state again.
	public void C_FunctionActivates()
	{
		// The punch is 0.1 of scale over 0.2 s, with 10 vibrations and 0.5 elasticity. Refresh
		// then rereads Global.money, so the enabled state follows the current balance.
		transform.DOPunchScale(Vector3.one * 0.1f, 0.2f, 10, 0.5f);
		Refresh();
	}
}
