using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Trading panel that swaps coins for gear and gear for coins, with haggling and a link to the
/// in-app store.
/// </summary>
public class TraderPanel : MonoBehaviour
{
	private void OnValidate()
	{
	}

	private void Awake()
	{
	}

	public void Refresh()
	{
	}

	public void Show()
	{
	}

	public void Hide()
	{
	}

	private IEnumerator CoShow()
	{
		return null;
	}

	private IEnumerator CoHide()
	{
		return null;
	}

	/// <summary>
	/// Reports whether a haggling attempt succeeded.
	/// </summary>
	public void NegoCallback(bool isSuccess)
	{
	}

	/// <summary>
	/// CTG means coin to gear, GTC gear to coin, matching the field headers.
	/// </summary>
	public void OnClick_TradeCTG()
	{
	}

	public void OnClick_TradeGTC()
	{
	}

	private void GoToIapStore()
	{
	}

	public void OnClick_Character()
	{
	}

	private void SetButtonColor(Image btn, Image insideBackgroundImage, Text txt, E.ButtonColor col)
	{
	}

	public void OnClick_Nego()
	{
	}

	public RectTransform myRectTransform;

	[Header("Popup")]
	public RectTransform popupRectTransform;

	public RectTransform negoButtonRT;

	public Text negoButtonText;

	public Text titleText;

	public Animator characterAnimator;

	public TalkBox catTalkBox;

	/// <summary>
	/// Counts taps on the character.
	/// </summary>
	private int touchCount;

	public GameObject sweatObject;

	public Image characterImage;

	public GameObject negoButton;

	private Color goodColor;

	private Color badColor;

	/// <summary>
	/// Static, so the haggling flag is shared by every panel and outlives a single panel.
	/// </summary>
	public static bool bNego;

	[Header("Coin To Gear")]
	public Text title_CTG;

	public Text reward_CTG;

	public Text tradeButtonText_CTG;

	public Image tradeButton_CTG;

	public Image tradeButtonInsideBg_CTG;

	public GameObject completeTextObject_CTG;

	public Text currentCoinToGearCountText;

	[Header("Gear To Coin")]
	public Text title_GTC;

	public Text reward_GTC;

	public Text tradeButtonText_GTC;

	public Image tradeButton_GTC;

	/// <summary>
	/// Held so a running show coroutine can be stopped before another starts.
	/// </summary>
	private Coroutine _show;

	private static Color disableColor;

	private static Color equipColor;

	private static Color disableFontColor;

	private static readonly Color enableInsideBackgroundColor;

	private static readonly Color disableInsideBackgroundColor;

	/// <summary>
	/// The running show/hide of the panel, held by the home screen so the two never overlap.
	/// </summary>
	public Coroutine showTraderPanel;

	public IEnumerator CoShowTraderPanel()
	{
		Show();
		yield return _show;
	}

	/// <summary>
	/// isBlur: closed by a tap on the home screen's overlay.
	/// </summary>
	public IEnumerator CoHideTraderPanel(bool isBlur)
	{
		if (!gameObject.activeSelf)
			yield break;
		Hide();
		yield return _show;
	}
}
