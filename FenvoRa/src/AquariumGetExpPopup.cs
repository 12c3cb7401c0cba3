/*
 * A confirm popup that shows a gear price and an EXP gain over a blur backdrop. Confirming runs
 * the confirm callback and then hides the popup, while cancelling only hides it. Because of the
 * _hidingNow flag and the active check, Hide acts at most once per Show, and it calls the hide
 * callback each time it does.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AquariumGetExpPopup : MonoBehaviour
{
	[SerializeField]
	private Text _priceText;

	[SerializeField]
	private Text _descText;

	[SerializeField]
	private RectTransform _popupRootRectTransform;

	[SerializeField]
	private Button _confirmButton;

	[SerializeField]
	private Button _cancelButton;

	[SerializeField]
	private AquariumBlurPanel _blurPanel;

	private Action _onConfirmButtonClicked;

	private Action _onHide;

	private bool _hidingNow;

	private void Start()
	{
		_confirmButton.onClick.AddListener(OnConfirmButtonClicked);
		_cancelButton.onClick.AddListener(OnCancelButtonClicked);
	}

	public void Show(int gearPrice, int expAmount)
	{
		_priceText.text = gearPrice.ToString();
		// For example, expAmount 50 shows "+50 EXP".
		_descText.text = string.Format("+{0} EXP", expAmount);
		_hidingNow = false;
		gameObject.SetActive(true);
		_blurPanel.Appear(0.15f);
	}

	public void Hide()
	{
		if (_hidingNow || !gameObject.activeSelf)
		{
			return;
		}
		_hidingNow = true;
		_blurPanel.Disappear(0.15f);
		gameObject.SetActive(false);
		if (_onHide != null)
		{
			_onHide();
		}
	}

	public void SetOnConfirm(Action onConfirmButtonClicked)
	{
		_onConfirmButtonClicked = onConfirmButtonClicked;
	}

	public void SetOnHide(Action onHide)
	{
		_onHide = onHide;
	}

	public void OnConfirmButtonClicked()
	{
		if (_onConfirmButtonClicked != null)
		{
			_onConfirmButtonClicked();
		}
		Hide();
	}

	private void OnCancelButtonClicked()
	{
		Hide();
	}
}
