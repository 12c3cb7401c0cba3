/*
 * A tickable row for a consent popup. Awake hooks the row's main button to flip the tick and a
 * second button to open a URL, then sets the starting state from the serialized default. Each
 * state change sets the flag, the check mark's visibility and the box colour together. The update
 * callback fires only on clicks, never for the starting state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GdprPopupCheckEntry : MonoBehaviour
{
	public bool Checked
	{
		get
		{
			return _checked;
		}
	}

	/// <summary>
	/// Both setters return the entry, so calls chain.
	/// </summary>
	public GdprPopupCheckEntry SetOpenUrl(string url)
	{
		_descButtonOpenUrl = url;
		return this;
	}

	public GdprPopupCheckEntry SetOnUpdate(Action<bool> onUpdate)
	{
		_onUpdate = onUpdate;
		return this;
	}

	private void Awake()
	{
		_button.onClick.AddListener(OnClickButton);
		_descButton.onClick.AddListener(OpenDescUrl);

		// SetAsChecked and SetAsNotChecked here don't call _onUpdate, so listeners must read
		// Checked themselves to learn the initial value.
		if (_defaultOn)
			SetAsChecked();
		else
			SetAsNotChecked();
	}

	private void OnClickButton()
	{
		ToggleCheck();
	}

	private void OpenDescUrl()
	{
		Application.OpenURL(_descButtonOpenUrl);
	}

	private void ToggleCheck()
	{
		if (_checked)
			SetAsNotChecked();
		else
			SetAsChecked();

		// The callback gets the state after the flip, so a click on a ticked row sends false; with
		// no callback set nothing is invoked.
		_onUpdate?.Invoke(_checked);
	}

	private void SetAsNotChecked()
	{
		_checked = false;
		_checkMarkObject.SetActive(false);
		_checkBoxImage.color = _notCheckedColor;
	}

	private void SetAsChecked()
	{
		_checked = true;
		_checkMarkObject.SetActive(true);
		_checkBoxImage.color = _checkedColor;
	}

	[SerializeField]
	private bool _defaultOn;

	[SerializeField]
	private Text _titleText;

	[SerializeField]
	private Button _button;

	[SerializeField]
	private Button _descButton;

	[SerializeField]
	private Image _checkBoxImage;

	[SerializeField]
	private GameObject _checkMarkObject;

	[SerializeField]
	private Color _checkedColor;

	[SerializeField]
	private Color _notCheckedColor;

	private Action<bool> _onUpdate;

	private string _descButtonOpenUrl;

	private bool _checked;
}
