using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One consent row in the agreement popup: a checkbox toggled by its button plus a separate button
/// that opens a description link.
/// </summary>
public class GdprPopupCheckEntry : MonoBehaviour
{
	public bool Checked
	{
		get
		{
			return default(bool);
		}
	}

	/// <summary>
	/// Both setters are written to chain; they currently return null, so chaining yields null.
	/// </summary>
	public GdprPopupCheckEntry SetOpenUrl(string url)
	{
		return null;
	}

	public GdprPopupCheckEntry SetOnUpdate(Action<bool> onUpdate)
	{
		return null;
	}

	private void Awake()
	{
	}

	private void OnClickButton()
	{
	}

	private void OpenDescUrl()
	{
	}

	private void ToggleCheck()
	{
	}

	private void SetAsNotChecked()
	{
	}

	private void SetAsChecked()
	{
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

	/// <summary>
	/// Receives the new checked state when the box is toggled.
	/// </summary>
	private Action<bool> _onUpdate;

	private string _descButtonOpenUrl;

	private bool _checked;
}
