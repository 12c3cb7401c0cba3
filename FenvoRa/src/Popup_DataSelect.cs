using System;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class Popup_DataSelect : MonoBehaviour
{
	private void Awake()
	{
		selectColor = new Color(1f, 0.8f, 0.2f);
		enableColor = Color.white;
		disableColor = new Color(0.5f, 0.5f, 0.5f);
		disableColor_text = new Color(0.6f, 0.6f, 0.6f);
	}

	/// <summary>
	/// The data passed here supplies the two sets compared by the Current and Profile fields.
	/// </summary>
	public void Show(ConnectData data)
	{
		gameObject.SetActive(true);
		ConnectData current = APIConnecter.Instance.connectData;
		coinText_Current.text = current.money.ToString();
		gearText_Current.text = current.gear.ToString();
		dayText_Current.text = current.PlayTime.ToString();
		coinText_Target.text = data.money.ToString();
		gearText_Target.text = data.gear.ToString();
		dayText_Target.text = data.PlayTime.ToString();
		Refresh();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Highlights the chosen account; the confirm button lights up once one is chosen.
	/// </summary>
	private void Refresh()
	{
		selectButtonImage_Current.color = selectType == ConnectType.ChooseCurrent ? selectColor : enableColor;
		selectButtonImage_Target.color = selectType == ConnectType.ChooseTarget ? selectColor : enableColor;
		confirmButtonImage.color = selectType == ConnectType.Normal ? disableColor : enableColor;
		confirmButtonText.color = selectType == ConnectType.Normal ? disableColor_text : enableColor;
	}

	/// <summary>
	/// Keeps this device's save for the linked account too.
	/// </summary>
	public void OnClick_SelectCurrent()
	{
		selectType = ConnectType.ChooseCurrent;
		Refresh();
		APIConnecter.Instance.ChooseConnectData(selectType, onSelectCurrent);
	}

	/// <summary>
	/// Takes the linked account's save and loads it.
	/// </summary>
	public void OnClick_SelectTarget()
	{
		selectType = ConnectType.ChooseTarget;
		Refresh();
		APIConnecter.Instance.ChooseConnectData(selectType, onSelectTarget);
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

	public void Show()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Starts a new choice with nothing selected.
	/// </summary>
	public void Init()
	{
		selectType = ConnectType.Normal;
	}

	private Action<ServerState> onSelectCurrent;

	private Action<ServerState> onSelectTarget;

	private Action onNavigate;

	/// <summary>
	/// Fills the two accounts (device name, then data summary) and keeps what choosing each one, or
	/// leaving, does.
	/// </summary>
	public void Refresh(string nameCurrent, string dataCurrent, string nameTarget, string dataTarget, Action<ServerState> onSelectCurrent, Action<ServerState> onSelectTarget, Action onNavigate)
	{
		titleText_Current.text = nameCurrent;
		descText_Top.text = dataCurrent;
		titleText_Target.text = nameTarget;
		descText_Bottom.text = dataTarget;

		this.onSelectCurrent = onSelectCurrent;
		this.onSelectTarget = onSelectTarget;
		this.onNavigate = onNavigate;
	}
}
