/*
 * A two-state switch: a click flips the stored state, then reports the new state through
 * OnValueChanged. Each state change tweens the slider to its on or off anchored position and the
 * background to the matching color over _animTime, and swaps which shadow image is shown.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AquariumFilterOnOffPanel : MonoBehaviour
{
	public Action<bool> OnValueChanged;

	[SerializeField]
	private Color _backgroundOnColor;

	[SerializeField]
	private Color _backgroundOffColor;

	[Space]
	[SerializeField]
	private Vector2 _onPos;

	[SerializeField]
	private Vector2 _offPos;

	[Space]
	[SerializeField]
	private float _animTime;

	[Space]
	[SerializeField]
	private RectTransform _sliderRectTransform;

	[SerializeField]
	private Image _background;

	[SerializeField]
	private Image _onShadow;

	[SerializeField]
	private Image _offShadow;

	private bool _on;

	public void OnClick()
	{
		SetUiToOnOff(!_on);
		OnValueChanged?.Invoke(_on);
	}

	/// <summary>
	/// Changes the state and visuals without raising OnValueChanged, so callers can match the UI to
	/// a stored value without getting an event back.
	/// </summary>
	public void SetUiToOnOff(bool value)
	{
		_on = value;
		if (value)
		{
			On(_animTime);
		}
		else
		{
			Off(_animTime);
		}
	}

	private void Off(float animTime)
	{
		_sliderRectTransform.DOAnchorPos(_offPos, animTime);
		_background.DOColor(_backgroundOffColor, animTime);
		// The shadows switch at once, while the slider and color are still animating.
		_onShadow.enabled = false;
		_offShadow.enabled = true;
	}

	private void On(float animTime)
	{
		_sliderRectTransform.DOAnchorPos(_onPos, animTime);
		_background.DOColor(_backgroundOnColor, animTime);
		_onShadow.enabled = true;
		_offShadow.enabled = false;
	}
}
