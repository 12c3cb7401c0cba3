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

	private bool CheckFacebook()
	{
		return false;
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
}
