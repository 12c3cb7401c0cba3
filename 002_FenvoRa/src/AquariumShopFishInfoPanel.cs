using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AquariumShopFishInfoPanel : AquariumShopInfoPanel
{
	/// <summary>
	/// Each callback receives an int argument when its button is clicked.
	/// </summary>
	public Action<int> onFishBuyButtonClicked;

	public Action<int> onFishPutButtonClicked;

	public Action<int> onFishOutClicked;

	[SerializeField]
	private Text _fishCapacityText;

	[SerializeField]
	private Text _fishAmountText;

	[SerializeField]
	private Text _fishExpText;

	[SerializeField]
	private Text _fishNameText;

	[SerializeField]
	private Image _fishImage;

	[SerializeField]
	private AquariumShopBuyButton _buyButton;

	[SerializeField]
	private DimmableButton _putButton;

	[SerializeField]
	private DimmableButton _outButton;

	/// <summary>
	/// Upper bound for the fish image size, applied when the image is set.
	/// </summary>
	private static readonly Vector2 IMAGE_MAX_SIZE_DELTA;

	private AquariumShopFishData _data;

	private void Awake()
	{
	}

	public void OnFishBuyButtonClicked()
	{
	}

	public void OnFishPutButtonClicked()
	{
	}

	public void OnFishOutClicked()
	{
	}

	/// <summary>
	/// Refreshes the texts, image and buttons from the fish data for the given tank.
	/// </summary>
	public void Set(AquariumShopFishData data, int tankId)
	{
	}

	public void ShowCapacityUpAnimation()
	{
	}

	protected override List<Text> GetAmountTexts()
	{
		return null;
	}
}
