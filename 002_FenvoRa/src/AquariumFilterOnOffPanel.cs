using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AquariumFilterOnOffPanel : MonoBehaviour
{
	/// <summary>
	/// This is a public field, so = replaces any existing handler. It is null until assigned.
	/// </summary>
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

	/// <summary>
	/// This is the panel's own record of the switch state, separate from the visuals.
	/// </summary>
	private bool _on;

	public void OnClick()
	{
	}

	public void SetUiToOnOff(bool value)
	{
	}

	/// <summary>
	/// The duration is a parameter, so callers can use a time other than _animTime.
	/// </summary>
	private void Off(float animTime)
	{
	}

	private void On(float animTime)
	{
	}
}
