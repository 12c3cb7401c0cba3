/*
 * Extends the base sprite switch to also tint an icon, using the default color when value is true
 * and the not-active color otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class AquariumDimButton : DimmableButton
{
	[SerializeField]
	private Image _iconImage;

	[SerializeField]
	private Color _iconDefaultColor;

	[SerializeField]
	private Color _iconNotActiveColor;

	protected override void SetSprites(bool value)
	{
		base.SetSprites(value);
		_iconImage.color = value ? _iconDefaultColor : _iconNotActiveColor;
	}
}
