/*
 * Shows one shop tab button as selected or not. Selection widens the button image, moves the icon
 * right and raises the group alpha; the change is either tweened over 0.2 seconds or set at once.
 */
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class AquariumShopTabButtons : MonoBehaviour
{
	[SerializeField]
	private RectTransform _buttonImageRectTransform;

	[SerializeField]
	private RectTransform _iconRectTransform;

	private const float NOT_SELECTED_WIDTH = 38.97f;

	private const float SELECTED_WIDTH = 49.28f;

	private const float NOT_SELECTED_ICON_X_POS = -6f;

	private const float SELECTED_ICON_X_POS = -2f;

	private readonly Color NOT_SELECTED_COLOR;

	private readonly Color SELECTED_COLOR;

	private readonly float SELECTED_ICON_SCALE;

	public void SetSelected(bool selected, bool animation = true)
	{
		Vector2 size = new Vector2(selected ? SELECTED_WIDTH : NOT_SELECTED_WIDTH, _buttonImageRectTransform.sizeDelta.y);
		Vector2 iconPos = new Vector2(selected ? SELECTED_ICON_X_POS : NOT_SELECTED_ICON_X_POS, _iconRectTransform.anchoredPosition.y);
		// Alpha changes instantly even when animation is on; only size and icon position are
		// tweened.
		GetComponent<CanvasGroup>().alpha = selected ? 1f : 0.7f;
		if (animation)
		{
			_buttonImageRectTransform.DOSizeDelta(size, 0.2f);
			_iconRectTransform.DOAnchorPos(iconPos, 0.2f);
		}
		else
		{
			// The instant path suits setting up the tabs before the player sees them.
			_buttonImageRectTransform.sizeDelta = size;
			_iconRectTransform.anchoredPosition = iconPos;
		}
	}
}
