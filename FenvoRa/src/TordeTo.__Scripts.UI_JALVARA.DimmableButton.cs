/*
 * Wraps a Button so that enabling or disabling it also toggles its ActionButton and tints its
 * Image between an active and a dim colour. The Interactable setter takes the same path.
 */
using UnityEngine;
using UnityEngine.UI;

public class DimmableButton : MonoBehaviour
{
	public void SetActiveButton(bool value)
	{
		_button.interactable = value;
		_buttonAnimator.enabled = value;
		SetSprites(value);
	}

	/// <summary>
	/// Subclasses may override this to change how the on/off state is drawn.
	/// </summary>
	protected virtual void SetSprites(bool value)
	{
		_buttonImage.color = value ? _activeColor : _dimColor;
	}

	internal void AddListener(UnityEngine.Events.UnityAction action)
	{
		_button.onClick.AddListener(action);
	}

	[SerializeField]
	private Button _button;

	[SerializeField]
	private ActionButton _buttonAnimator;

	[SerializeField]
	private Image _buttonImage;

	[SerializeField]
	private Color _activeColor;

	[SerializeField]
	private Color _dimColor;

	public Button BtnDefault
	{
		get { return _button; }
	}

	public bool Interactable
	{
		get { return _button.interactable; }
		set { SetActiveButton(value); }
	}
}
