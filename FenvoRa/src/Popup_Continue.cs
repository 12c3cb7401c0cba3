using System;
using System.Collections;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class Popup_Continue : MonoBehaviour
{
	private void Awake()
	{
		popupGroup.alpha = 0f;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The three callbacks are stored on this instance, so a later Show replaces any callbacks from
	/// an earlier one. An ad continue is not offered twice in a row.
	/// </summary>
	public void Show(int price, E.ContinueState prevContinueType, Action continue_ad, Action continue_money, Action gameover)
	{
		continuePrice = price;
		continueCallback_Ad = continue_ad;
		continueCallback_Money = continue_money;
		gameoverCallback = gameover;
		continuePopupCoinBtn.SetPrice(price, Global.money >= price);
		button_ad.SetActive(prevContinueType != E.ContinueState.Ad);
		button_coin.SetActive(true);
		isCanclable = true;
		gameObject.SetActive(true);
		if (continueFlow != null)
			StopCoroutine(continueFlow);
		continueFlow = StartCoroutine(CoContinueFlow());
	}

	public void Hide()
	{
		if (continueFlow != null)
			StopCoroutine(continueFlow);
		continueFlow = null;
		GameContinueTime.Instance.StopTimeCount();
		StartCoroutine(CoHide());
	}

	/// <summary>
	/// Fades in, then counts down the time left to accept.
	/// </summary>
	private IEnumerator CoContinueFlow()
	{
		yield return popupGroup.DOFade(1f, 0.2f).SetUpdate(true).WaitForCompletion();
		while (GameContinueTime.Instance.remainTime > 0f)
		{
			continuePopupCountText.text = Mathf.CeilToInt(GameContinueTime.Instance.remainTime).ToString();
			yield return null;
		}
		continueFlow = null;
	}

	private IEnumerator CoHide()
	{
		yield return popupGroup.DOFade(0f, 0.2f).SetUpdate(true).WaitForCompletion();
		gameObject.SetActive(false);
	}

	private void GameOver()
	{
		Hide();
		gameoverCallback?.Invoke();
	}

	public void OnClick_Cancel()
	{
		if (!isCanclable)
			return;
		GameOver();
	}

	public void OnClick_ContinueAd()
	{
		Hide();
		continueCallback_Ad?.Invoke();
	}

	/// <summary>
	/// Paid from the saved money; too little money shakes the button and keeps the offer open.
	/// </summary>
	public void OnClick_ContinueMoney()
	{
		if (Global.money < continuePrice)
		{
			continuePopupCoinBtn.transform.DOKill(true);
			continuePopupCoinBtn.transform.DOShakePosition(0.3f, 10f);
			return;
		}
		Global.money -= continuePrice;
		Hide();
		continueCallback_Money?.Invoke();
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
