using System;
using System.Collections;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class Popup_Continue : MonoBehaviour
{
	private void Awake()
	{
	}

	/// <summary>
	/// The three callbacks are stored on this instance, so a later Show replaces any callbacks from
	/// an earlier one.
	/// </summary>
	public void Show(int price, E.ContinueState prevContinueType, Action continue_ad, Action continue_money, Action gameover)
	{
	}

	public void Hide()
	{
	}

	private IEnumerator CoContinueFlow()
	{
		return default(IEnumerator);
	}

	private IEnumerator CoHide()
	{
		return default(IEnumerator);
	}

	private void GameOver()
	{
	}

	public void OnClick_Cancel()
	{
	}

	public void OnClick_ContinueAd()
	{
	}

	public void OnClick_ContinueMoney()
	{
	}

	public RectTransform continuePopupRT;

	public Text continuePopupTitleText;

	public Text continuePopupCountText;

	public UIButton_Buy continuePopupCoinBtn;

	public UIButton_Buy continuePopupAdBtn;

	private int continuePrice;

	private Action continueCallback_Money;

	private Action continueCallback_Ad;

	private Action gameoverCallback;

	public CanvasGroup popupGroup;

	public Button cancelBtn;

	public GameObject button_ad;

	public GameObject button_coin;

	/// <summary>
	/// Starts true, so the popup counts as cancelable until the flag is changed.
	/// </summary>
	private bool isCanclable = true;

	/// <summary>
	/// Holds the handle of the running flow so it can be told apart from a finished or absent one.
	/// </summary>
	private Coroutine continueFlow;
}
