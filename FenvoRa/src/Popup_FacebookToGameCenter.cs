using System;
using DG.Tweening;
using I2.Loc;
using UnityEngine;

public class Popup_FacebookToGameCenter : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
		canvasGroup.alpha = 0f;
		canvasGroup.DOFade(1f, 0.25f);
		rtBody.localScale = Vector3.zero;
		rtBody.DOScale(1f, 0.25f).SetEase(Ease.OutCubic);
	}

	// Fades out, then closes and lets the holder know.
	public void Hide()
	{
		canvasGroup.DOFade(0f, 0.25f).OnComplete(() =>
		{
			gameObject.SetActive(false);
			HideAction?.Invoke();
		});
	}

	// Game Center is on iOS only: the move is offered to an iOS player whose account uses Facebook.
	private bool CheckFacebook()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer
			&& APIConnecter.Instance.LoginPlatformState(LoginPlatform.Facebook) != LoginPlatformState.NoLogin;
	}

	// Links the account with Game Center; the popup closes once the link is made.
	public void OnClick_AccountLink()
	{
		onClickAccountLink?.Invoke();
		APIConnecter.Instance.LinkAccount(LoginPlatform.GameCenter, (result, data) =>
		{
			if (result == ServerState.Success)
				Hide();
		});
	}

	public void OnClick_Later()
	{
		Hide();
	}

	/// <summary>
	/// Static and shared by every instance, so it stays null until something assigns it.
	/// </summary>
	public static Action onClickAccountLink;

	[SerializeField]
	private RectTransform rtBody;

	[SerializeField]
	private CanvasGroup canvasGroup;

	public GameObject goCheck;

	// Set by the screen that holds the popup: run when it opens and when it has closed.
	public Action ShowAction;
	public Action HideAction;

	/// <summary>
	/// Opens the popup when the account should move to Game Center; otherwise it closes at once.
	/// </summary>
	public void Open()
	{
		if (!CheckFacebook())
		{
			gameObject.SetActive(false);
			return;
		}

		gameObject.SetActive(true);
		ShowAction?.Invoke();
		Show();
	}
}
