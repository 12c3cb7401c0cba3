/*
 * Drives one row in the shop's filter list. SetSelect switches the background and radio colors
 * between two preset shades and toggles the optional checkbox. Start hooks the button so a click
 * raises onClick with the row's Index. The setters return the row so calls can be chained.
 */
using UnityEngine;
using UnityEngine.UI;

public class AquariumShopFilterCell : MonoBehaviour {
	public System.Action<int> onClick;
	[SerializeField]
	private Image _backgroundImage, _radioButtonImage;
	[SerializeField]
	private GameObject _checkBoxObject;
	[SerializeField]
	private Text _text;
	[SerializeField]
	private Button _button;
	/// <summary>
	/// All four colors are opaque. Selection darkens the background and turns the radio image
	/// white.
	/// </summary>
	private static readonly Color DESELECTED_BACKGROUND_COLOR = new Color32(0x6e, 0x6e, 0x6e, 0xff);
	private static readonly Color SELECTED_BACKGROUND_COLOR = new Color32(0x30, 0x30, 0x30, 0xff);
	private static readonly Color DESELECTED_RADIO_BUTTON_COLOR = new Color32(0xc7, 0xc7, 0xc7, 0xff);
	private static readonly Color SELECTED_RADIO_BUTTON_COLOR = Color.white;

	public int Index { get; private set; }
	public string Text { get { return _text.text; } }
	
	private void Start()
	{
		if (_button != null)
		{
			// The lambda reads Index when the click happens, so a SetIndex call after Start still
			// takes effect. onClick must be assigned before the first click.
			_button.onClick.AddListenerOnce(() => onClick(Index));
		}
	}

	public AquariumShopFilterCell SetIndex(int index)
	{
		Index = index;
		return this;
	}

	public AquariumShopFilterCell SetText(string text)
	{
		_text.text = text;
		return this;
	}
	
	public AquariumShopFilterCell SetSelect(bool select)
	{
		_backgroundImage.color = select ? SELECTED_BACKGROUND_COLOR : DESELECTED_BACKGROUND_COLOR;
		_radioButtonImage.color = select ? SELECTED_RADIO_BUTTON_COLOR : DESELECTED_RADIO_BUTTON_COLOR;
		// Rows without a checkbox skip the toggle and change only their colors.
		if (_checkBoxObject != null)
		{
			_checkBoxObject.SetActive(select);
		}
		return this;
	}

}
