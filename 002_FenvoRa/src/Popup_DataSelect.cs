using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class Popup_DataSelect : MonoBehaviour
{
	private void Awake()
	{
	}

	/// <summary>
	/// The data passed here supplies the two sets compared by the Current and Profile fields.
	/// </summary>
	public void Show(ConnectData data)
	{
	}

	public void Hide()
	{
	}

	private void Refresh()
	{
	}

	public void OnClick_SelectCurrent()
	{
	}

	public void OnClick_SelectTarget()
	{
	}

	public RectTransform myRectTransform;

	public Text titleText;

	public Text descText_Top;

	public Text descText_Bottom;

	/// <summary>
	/// The Current and Profile groups mirror each other, and each needs the same four texts plus a
	/// button image.
	/// </summary>
	[Header("##### Current")]
	public Text titleText_Current;

	public Text coinText_Current;

	public Text gearText_Current;

	public Text dayText_Current;

	public Image selectButtonImage_Current;

	[Header("##### Profile")]
	public Text titleText_Target;

	public Text coinText_Target;

	public Text gearText_Target;

	public Text dayText_Target;

	public Image selectButtonImage_Target;

	[Header("##### Confirm")]
	public Image confirmButtonImage;

	public Text confirmButtonText;

	/// <summary>
	/// Public and serialized, so the value set in the Inspector is the starting selection.
	/// </summary>
	public ConnectType selectType;

	private Color selectColor;

	private Color enableColor;

	private Color disableColor;

	private Color disableColor_text;
}
