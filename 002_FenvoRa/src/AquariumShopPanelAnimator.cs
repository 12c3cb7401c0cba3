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

	}

	public void ToggleOpenFold()
	{

	}

	public void Open()
    {
	
	}

	/// <summary>
	/// Returns the tween so callers can chain on or wait for its end; Open returns nothing.
	/// </summary>
	public Tween Fold()
	{

		return null;
	}

	internal Tween Hide()
	{

		return null;
	}
}
