using DG.Tweening;
using UnityEngine;

public class AquariumShopPanelOpenButton : MonoBehaviour
{
	[SerializeField]
	private RectTransform _rootRectTransform;

	/// <summary>
	/// Normal width is 64; notch mode doubles it to 128.
	/// </summary>
	private const float ORIGIN_SIZEDLETA_X = 64f;

	private const float NOTCH_SIZEDELTA_X = 128f;

	private Tween _tween;

	public void Open()
	{
	}

	public void Hide()
	{
	}

	public void Fold()
	{
	}

	private void SetToNotchMode()
	{
	}

	private void SetToNormalMode()
	{
	}
}
