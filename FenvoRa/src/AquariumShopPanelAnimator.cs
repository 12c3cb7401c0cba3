using DG.Tweening;
using UnityEngine;

public class AquariumShopPanelAnimator : MonoBehaviour
{
	[SerializeField]
	private RectTransform _arrowImageRectTransform;

	private bool _open;

	private RectTransform _rectTransform;

	private void Awake()
	{
		_rectTransform = GetComponent<RectTransform>();
	}

	public void ToggleOpenFold()
	{
		if (_open)
		{
			Fold();
		}
		else
		{
			Open();
		}
	}

	/// <summary>
	/// Open shows the whole panel; folded only its top strip shows; hidden it is below the screen.
	/// </summary>
	public void Open()
    {
		_open = true;
		_arrowImageRectTransform.localEulerAngles = new Vector3(0f, 0f, 180f);
		_rectTransform.DOAnchorPosY(0f, 0.3f);
	}

	/// <summary>
	/// Returns the tween so callers can chain on or wait for its end; Open returns nothing.
	/// </summary>
	public Tween Fold()
	{
		_open = false;
		_arrowImageRectTransform.localEulerAngles = Vector3.zero;
		return _rectTransform.DOAnchorPosY(-_rectTransform.sizeDelta.y * 0.5f, 0.3f);
	}

	internal Tween Hide()
	{
		_open = false;
		return _rectTransform.DOAnchorPosY(-_rectTransform.sizeDelta.y, 0.3f);
	}
}
