/*
 * Displays one shop fish's details and turns its button clicks into callbacks that carry that
 * fish's id. Set stores the data, fills in the name, sprite, capacity, hourly exp and counts, and
 * enables the buy, put and out buttons from the user's aquarium data. The click handlers read the
 * id from the stored data, so they report the fish from the latest Set call. The capacity and
 * amount texts go to the base panel, which swaps them with its info texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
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
		_amountTexts = GetAmountTexts();
		_putButton.AddListener(OnFishPutButtonClicked);
		_outButton.AddListener(OnFishOutClicked);
	}

	public void OnFishBuyButtonClicked()
	{
		if (onFishBuyButtonClicked != null)
		{
			onFishBuyButtonClicked(_data.fishId);
		}
	}

	public void OnFishPutButtonClicked()
	{
		if (onFishPutButtonClicked != null)
		{
			onFishPutButtonClicked(_data.fishId);
		}
	}

	public void OnFishOutClicked()
	{
		if (onFishOutClicked != null)
		{
			onFishOutClicked(_data.fishId);
		}
	}

	/// <summary>
	/// Refreshes the texts, image and buttons from the fish data for the given tank.
	/// </summary>
	public void Set(AquariumShopFishData data, int tankId)
	{
		_data = data;
		UserAquariumData user = UserAquariumData.Instance;
		// A name key with no matching text entry leaves the name text null.
		_fishNameText.text = DataManager.instance.fishTextData.FirstOrDefault(x => x.id == data.fishNameKey)?.text;
		_fishImage.sprite = data.fishSprite;
		_fishCapacityText.text = data.fishCapacity.ToString();
		_fishExpText.text = data.exp + "/h";
		// For example, a GetInFishcount result of 2 with 5 bought fish shows as "2/5".
		_fishAmountText.text = string.Format("{0}/{1}", user.GetInFishcount(data.fishId), data.boughtFishCount);
		_buyButton.Set(data.fishPrice, 0, RankType.NONE, 0);
		_buyButton.gameObject.SetActive(data.buyable);
		_putButton.SetActiveButton(user.FishAddableInTank(data.fishId));
		// Unlike put, whether a fish can be taken out depends on the tank as well as the fish.
		_outButton.SetActiveButton(user.FishOutableInTank(tankId, data.fishId));
	}

	public void ShowCapacityUpAnimation()
	{
		_fishCapacityText.transform.DOPunchScale(Vector3.one * 0.2f, 0.3f);
	}

	protected override List<Text> GetAmountTexts()
	{
		return new List<Text> { _fishCapacityText, _fishAmountText };
	}
}
