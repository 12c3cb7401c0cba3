using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Consent popup holding a terms-of-service row and a privacy-policy row, each linked to a page in
/// the player's language.
/// </summary>
public class UserAgreementPopup : MonoBehaviour
{
	private static string GetPersonalInfoCheckUrl()
	{
		return null;
	}

	/// <summary>
	/// Public so the terms link can be opened from outside the popup; the privacy link getter stays
	/// private.
	/// </summary>
	public static string GetServiceCheckUrl()
	{
		return null;
	}

	internal void SetOnConfirm(Action onConfirm)
	{
	}

	public void Show()
	{
	}

	/// <summary>
	/// Returns the tween so callers can wait for the hide animation to finish.
	/// </summary>
	public Tween Hide()
	{
		return null;
	}

	private void Start()
	{
	}

	private void OnCheckUpdate(bool value)
	{
	}

	private void OnConfirmed()
	{
	}

	/// <summary>
	/// One page per supported language (Korean, English, Japanese, German) for each document.
	/// </summary>
	private const string SERVICE_CHECK_KR_URL = "https://fenvora.example/agreement_kr";

	private const string SERVICE_CHECK_EN_URL = "https://fenvora.example/agreement_en";

	private const string SERVICE_CHECK_JP_URL = "https://fenvora.example/agreement_jp";

	private const string SERVICE_CHECK_DE_URL = "https://fenvora.example/agreement_de";

	private const string PERSONAL_INFO_KR_URL = "https://fenvora.example/privacy_kr";

	private const string PERSONAL_INFO_EN_URL = "https://fenvora.example/privacy_en";

	private const string PERSONAL_INFO_JP_URL = "https://fenvora.example/privacy_jp";

	private const string PERSONAL_INFO_DE_URL = "https://fenvora.example/privacy_de";

	[SerializeField]
	private GdprPopupCheckEntry _serviceCheckEntry;

	[SerializeField]
	private GdprPopupCheckEntry _personalInfoCheckEntry;

	[SerializeField]
	private RectTransform _rootRectTransform;

	/// <summary>
	/// Dimmable, so confirm can appear disabled until both rows are checked.
	/// </summary>
	[SerializeField]
	private DimmableButton _confirmButton;

	private Action _onConfirm;
}
