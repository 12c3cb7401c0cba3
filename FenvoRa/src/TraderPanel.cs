/*
 * Runs a trader popup with two trades, coins for gear and gear for coins. Prices come from
 * TraderPriceCalculator, keyed on Global.GetTraderCount(). Refresh rebuilds every label and button
 * colour from Global and the static bNego flag. Each trade changes Global.money or Global.gear,
 * writes money through DBManager, and then calls Traded, which clears bNego, saves server data and
 * refreshes. The negotiate button plays an ad whose result sets bNego through NegoCallback. Show
 * and Hide share _show, so starting one stops the other's coroutine.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TraderPanel : MonoBehaviour
{
	private void OnValidate()
	{
		// OnValidate runs in the editor when values change, so this reference is serialized rather
		// than fetched at runtime.
		myRectTransform = GetComponent<RectTransform>();
	}

	private void Awake()
	{
		goodColor = new Color(0.345f, 0.698f, 0f);
		badColor = new Color(0.9f, 0.3f, 0.3f);
		// These three fields are static, so each panel's Awake overwrites them with UIButton_Buy's
		// current colours.
		disableColor = UIButton_Buy.disableColor;
		equipColor = UIButton_Buy.equipColor;
		disableFontColor = UIButton_Buy.disableFontColor;
	}

	// The trades at TraderPriceCalculator's prices: coins for gear (a few times a week), and the
	// same gear back for coins; haggling raises what the trader gives.
	private int CoinToGearPrice
	{
		get { return TraderPriceCalculator.GetCoinToGearPrice(Global.GetTraderCount(), Global.currentWeekCoinToGearChangeCount); }
	}

	private int GearToCoinGear
	{
		get { return TraderPriceCalculator.GetCoinToGearReward(false, Global.GetTraderCount()); }
	}

	private int GearToCoinCoins
	{
		// Only the reward factor depends on bNego, for example a price of 10 times a reward of 3
		// shows 30 coins.
		get { return TraderPriceCalculator.GetGearToCoinPrice(Global.GetTraderCount()) * TraderPriceCalculator.GetGearToCoinReward(bNego, Global.GetTraderCount()); }
	}

	public void Refresh()
	{
		bool canBuy = TraderPriceCalculator.CanBuyCoinToGear();
		reward_CTG.text = TraderPriceCalculator.GetCoinToGearReward(bNego, Global.GetTraderCount()).ToCurrency();
		tradeButtonText_CTG.text = CoinToGearPrice.ToCurrency();
		completeTextObject_CTG.SetActive(!canBuy);
		currentCoinToGearCountText.text = string.Format("{0}/{1}", Global.currentWeekCoinToGearChangeCount, TraderPriceCalculator.MAX_COIN_TO_GEAR_COUNT);
		// Enabled only while the weekly limit isn't reached and money covers the current price.
		SetButtonColor(tradeButton_CTG, tradeButtonInsideBg_CTG, tradeButtonText_CTG, canBuy && Global.money >= CoinToGearPrice ? E.ButtonColor.Enable : E.ButtonColor.Disable);

		reward_GTC.text = GearToCoinCoins.ToCurrency();
		tradeButtonText_GTC.text = GearToCoinGear.ToCurrency();
		// The gear-to-coin button has no inner background, hence null.
		SetButtonColor(tradeButton_GTC, null, tradeButtonText_GTC, Global.gear >= GearToCoinGear ? E.ButtonColor.Enable : E.ButtonColor.Disable);

		// One successful haggle hides the button until a trade clears bNego.
		negoButton.SetActive(!bNego);
		negoButtonText.color = bNego ? goodColor : Color.white;
	}

	public void Show()
	{
		gameObject.SetActive(true);
		Refresh();
		if (_show != null)
			StopCoroutine(_show);
		_show = StartCoroutine(CoShow());
	}

	public void Hide()
	{
		if (_show != null)
			StopCoroutine(_show);
		_show = StartCoroutine(CoHide());
	}

	private IEnumerator CoShow()
	{
		popupRectTransform.localScale = Vector3.zero;
		// The wait matches the 0.3 s tween, so the talk box appears once the popup is at full
		// size.
		popupRectTransform.DOScale(1f, 0.3f);
		yield return new WaitForSeconds(0.3f);
		catTalkBox.Show();
	}

	private IEnumerator CoHide()
	{
		popupRectTransform.DOScale(0f, 0.2f);
		yield return new WaitForSeconds(0.2f);
		gameObject.SetActive(false);
	}

	public void NegoCallback(bool isSuccess)
	{
		// bNego is static, so a won haggle survives closing the panel until the next trade of
		// either kind.
		bNego = isSuccess;
		sweatObject.SetActive(isSuccess);
		characterAnimator.SetTrigger(isSuccess ? "Sweat" : "Happy");
		Refresh();
	}

	public void OnClick_TradeCTG()
	{
		int price = CoinToGearPrice;
		// A refusal plays "No" and turns the title red, and nothing is spent.
		if (!TraderPriceCalculator.CanBuyCoinToGear() || Global.money < price)
		{
			characterAnimator.SetTrigger("No");
			titleText.color = badColor;
			return;
		}

		// Only money is written through DBManager here. The gear change is saved with
		// Global.SaveServerData in Traded.
		Global.money -= price;
		DBManager.SetMoney(Global.money);
		// The reward is read with the current bNego, before Traded resets it.
		Global.gear += TraderPriceCalculator.GetCoinToGearReward(bNego, Global.GetTraderCount());
		// Counts toward MAX_COIN_TO_GEAR_COUNT shown in Refresh and feeds the next
		// CoinToGearPrice.
		Global.currentWeekCoinToGearChangeCount++;
		Traded();
	}

	public void OnClick_TradeGTC()
	{
		int gear = GearToCoinGear;
		// Too little gear opens the store instead of only refusing.
		if (Global.gear < gear)
		{
			GoToIapStore();
			return;
		}

		int coins = GearToCoinCoins;
		Global.gear -= gear;
		Global.money += coins;
		DBManager.SetMoney(Global.money);
		Traded();
	}

	private void Traded()
	{
		// A haggle covers exactly one trade.
		bNego = false;
		sweatObject.SetActive(false);
		titleText.color = goodColor;
		characterAnimator.SetTrigger("Happy");
		Global.SaveServerData();
		Refresh();
	}

	/// <summary>
	/// Too little gear: the trader points to the in-app store.
	/// </summary>
	private void GoToIapStore()
	{
		characterAnimator.SetTrigger("No");
		titleText.color = badColor;
		UIManager_Home.instance.OnClick_ShowIAPPanel();
	}

	public void OnClick_Character()
	{
		++touchCount;
		characterAnimator.SetTrigger("Touch");
		catTalkBox.Show();
	}

	private void SetButtonColor(Image btn, Image insideBackgroundImage, Text txt, E.ButtonColor col)
	{
		bool enable = col == E.ButtonColor.Enable;
		btn.color = enable ? UIButton_Buy.enableColor : disableColor;
		if (insideBackgroundImage != null)
			insideBackgroundImage.color = enable ? enableInsideBackgroundColor : disableInsideBackgroundColor;
		txt.color = enable ? Color.white : disableFontColor;
	}

	public void OnClick_Nego()
	{
		// The ad's outcome goes to NegoCallback, and a failed ad also clears bNego.
		AdWrapper.Inst.ShowAd(E.AdPlace.Negotiate, NegoCallback);
	}

	public RectTransform myRectTransform;

	[Header("Popup")]
	public RectTransform popupRectTransform;

	public RectTransform negoButtonRT;

	public Text negoButtonText;

	public Text titleText;

	public Animator characterAnimator;

	public TalkBox catTalkBox;

	private int touchCount;

	public GameObject sweatObject;

	public Image characterImage;

	public GameObject negoButton;

	private Color goodColor;

	private Color badColor;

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

	/// <summary>
	/// Yields the show coroutine, so the caller resumes after the popup has grown and the talk box
	/// is shown.
	/// </summary>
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
		// An inactive panel is already hidden, and there is no coroutine to wait on.
		if (!gameObject.activeSelf)
			yield break;
		Hide();
		yield return _show;
	}
}
