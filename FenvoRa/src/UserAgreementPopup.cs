/*
 * A consent popup with two tickable rows, for service terms and personal info. In Start each row
 * gets a URL picked by the device's system language, and both report to OnCheckUpdate. That method
 * enables confirm only while both rows are ticked. Confirm calls the action given through
 * SetOnConfirm. Show and Hide scale the root with DOTween, and Hide returns its tween so callers
 * can wait or chain.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class UserAgreementPopup : MonoBehaviour
{
	private static string GetPersonalInfoCheckUrl()
	{
		// Korean, Japanese and German get their own page, and every other language falls back to
		// English.
		switch (Application.systemLanguage)
		{
			case SystemLanguage.Korean:
				return PERSONAL_INFO_KR_URL;
			case SystemLanguage.Japanese:
				return PERSONAL_INFO_JP_URL;
			case SystemLanguage.German:
				return PERSONAL_INFO_DE_URL;
			default:
				return PERSONAL_INFO_EN_URL;
		}
	}

	public static string GetServiceCheckUrl()
	{
		switch (Application.systemLanguage)
		{
			case SystemLanguage.Korean:
				return SERVICE_CHECK_KR_URL;
			case SystemLanguage.Japanese:
				return SERVICE_CHECK_JP_URL;
			case SystemLanguage.German:
				return SERVICE_CHECK_DE_URL;
			default:
				return SERVICE_CHECK_EN_URL;
		}
	}

	internal void SetOnConfirm(Action onConfirm)
	{
		_onConfirm = onConfirm;
	}

	public void Show()
	{
		gameObject.SetActive(true);
		// The root starts at zero, and DOKill stops any running Hide tween without completing it,
		// so its OnComplete can't deactivate the reopened popup.
		_rootRectTransform.localScale = Vector3.zero;
		_rootRectTransform.DOKill();
		_rootRectTransform.DOScale(1f, 0.25f).SetEase(Ease.OutCubic);
	}

	public Tween Hide()
	{
		return _rootRectTransform.DOScale(0f, 0.25f)
			.SetEase(Ease.InCubic)
			.OnComplete(() => { gameObject.SetActive(false); });
	}

	private void Start()
	{
		_serviceCheckEntry.SetOpenUrl(GetServiceCheckUrl()).SetOnUpdate(OnCheckUpdate);
		_personalInfoCheckEntry.SetOpenUrl(GetPersonalInfoCheckUrl()).SetOnUpdate(OnCheckUpdate);
		_confirmButton.AddListener(OnConfirmed);
		// The argument is ignored, and both rows are read directly. The rows' Awake has run before
		// this Start, so their defaults already decide whether confirm starts usable.
		OnCheckUpdate(false);
	}

	// Confirm is usable only while both rows are checked.
	private void OnCheckUpdate(bool value)
	{
		_confirmButton.SetActiveButton(_serviceCheckEntry.Checked && _personalInfoCheckEntry.Checked);
	}

	private void OnConfirmed()
	{
		// SetOnConfirm must be called before the first click, because the field has no default.
		_onConfirm();
	}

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

	[SerializeField]
	private DimmableButton _confirmButton;

	private Action _onConfirm;
}
