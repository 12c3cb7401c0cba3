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

	/// <summary>
	/// Each setter stores one delegate, and a later call replaces the previous one.
	/// </summary>
	private Action _onConfirmButtonClicked;

	private Action _onHide;

	/// <summary>
	/// This flag marks a hide already in progress.
	/// </summary>
	private bool _hidingNow;

	private void Start()
	{
	}

	/// <summary>
	/// Price and experience are plain ints.
	/// </summary>
	public void Show(int gearPrice, int expAmount)
	{
	}

	public void Hide()
	{
	}

	public void SetOnConfirm(Action onConfirmButtonClicked)
	{
	}

	public void SetOnHide(Action onHide)
	{
	}

	private void OnConfirmButtonClicked()
	{
	}

	private void OnCancelButtonClicked()
	{
	}
}
