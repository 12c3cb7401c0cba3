using System;
using I2.Loc;
using UnityEngine;

public class Popup_FacebookToGameCenter : MonoBehaviour
{
	public void Show()
	{
	}

	public void Hide()
	{
	}

	// Game Center is on iOS only: the move is offered to an iOS player whose account uses Facebook.
	private bool CheckFacebook()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer
			&& APIConnecter.Instance.LoginPlatformState(LoginPlatform.Facebook) != LoginPlatformState.NoLogin;
	}

	public void OnClick_AccountLink()
	{
	}

	public void OnClick_Later()
	{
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
