/*
 * Shows details for one decoration and handles its buy, put and out buttons. Set must run first,
 * because every handler reads _data. Each handler either refuses with a popup or forwards the
 * decoration id to its public callback. Buying raises AquariumManager.FishMax only when the
 * callback actually increased the total bought count. Removal is checked against the current fish
 * count, the remaining capacity and the number of non-wall decorations, in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AquariumShopDecoInfoPanel : AquariumShopInfoPanel
{
	/// <summary>
	/// Each callback receives the decoration id; a null callback is skipped.
	/// </summary>
	public System.Action<int> onDecoBuyButtonClicked, onDecoPutButtonClicked, onDecoOutButtonClicked;
	[SerializeField]
	private Text _fishCapacityText, _decoAmountText, _decoNameText;
	[SerializeField]
	private Transform _decoPrefabRoot;
	[SerializeField]
	private AquariumShopBuyButton _buyButton;
	[SerializeField]
	private Image _thumbnailImage;
	[SerializeField]
	private DimmableButton _putButton, _outButton;
	private AquariumShopDecoData _data;

	public void OnDecoBuyButtonClicked()
	{
		// The count is taken before the callback runs, so a purchase shows up as a change; for
		// example, 3 before and 4 after means the fish max is raised and the animation plays.
		int boughtCount = UserAquariumData.Instance.GetTotalBoughtDecoCount();
		if (onDecoBuyButtonClicked != null)
			onDecoBuyButtonClicked(_data.id);
		// Only a bought decoration adds capacity.
		if (UserAquariumData.Instance.GetTotalBoughtDecoCount() == boughtCount)
			return;
	    AquariumManager.FishMax += AquariumShopManager.BUY_FISH_CAPACITY;
	    
	    AquariumManager.UpdateFishCount();
		ShowCapacityUpAnimation();
	}

	public void OnDecoPutButtonClicked()
	{
		// Counts from 0 to 5 go through to the callback; a count of 6 is refused and the popup
		// shows "6/5".
		if (5 < AquariumManager.DecoCountExceptWall)
		{
			Popup popup = Popup.Create(StringKeys.POPUP_DECO_LOCATION_CAPACITY_SHORTAGE_MESSAGE.ToLocalizeText(), AquariumManager.DecoCountExceptWall + "/5");
			popup.AddCloseButton(StringKeys.BUTTON_CONFIRM_CAPS);
			popup.Show();
			return;
		}
		if (onDecoPutButtonClicked != null)
			onDecoPutButtonClicked(_data.id);
	}

	public void OnDecoOutClicked()
	{
		// With FishMax 10, a decoration worth 4 and 7 fish, 10 - 4 = 6 < 7, so removal is blocked.
		int fishNum = AquariumManager.Instance.FishList.Count;
		int decoFishCapacity = _data.flowProductivityFish;

		if (AquariumManager.FishMax - decoFishCapacity < fishNum)
		{
			// The popup's message depends on isWaterFlowCheck; both variants receive
			// decoFishCapacity.
			if(AquariumManager.Instance.isWaterFlowCheck(decoFishCapacity) == true)
			{
				Popup popup = Popup.Create(StringKeys.POPUP_DECO_CANNOT_OUT_MESSAGE.ToLocalizeText(),
	                                                  StringKeys.POPUP_FISH_HAS_MORE_FISH_THEN_MAX.ToLocalizeText(),decoFishCapacity);
	    	    popup.AddCloseButton();
		        popup.Show();
				return;		
			}
			else
			{
				Popup popup = Popup.Create(StringKeys.POPUP_DECO_CANNOT_OUT_MESSAGE.ToLocalizeText(),
	                                                  StringKeys.POPUP_FLOW_HAS_MORE_FISH_THEN_MAX.ToLocalizeText(),decoFishCapacity);
   	    		popup.AddCloseButton();
		        popup.Show();
				return;		
			}
		}
		else if (0 >= AquariumManager.FishMax - decoFishCapacity || 0 >= AquariumManager.FishMax)
		{
			Popup popup = Popup.Create(StringKeys.POPUP_DECO_CANNOT_OUT_MESSAGE.ToLocalizeText(), 
				StringKeys.POPUP_DECO_OUT_MAX_IS_ZERO_MESSAGE.ToLocalizeText());
			popup.AddCloseButton();
			popup.Show();
			return;
		}
		else if (2 >= AquariumManager.DecoCountExceptWall)
		{
			Popup popup = Popup.Create(StringKeys.POPUP_DECO_CANNOT_OUT_MESSAGE.ToLocalizeText(), 
				StringKeys.POPUP_DECO_OUT_MESSAGE.ToLocalizeText());
			popup.AddCloseButton();
			popup.Show();
			return;
		}
		else
		{
			if (onDecoOutButtonClicked != null)
				onDecoOutButtonClicked(_data.id);
		}
	}

	public void Set(AquariumShopDecoData data, int tankId)
	{
		_data = data;
		_buyButton.Set(data.price, 0, RankType.NONE, 0);
		// The buy button still receives the price when the decoration isn't buyable, but it is
		// hidden.
		_buyButton.gameObject.SetActive(data.buyable);
		_decoNameText.text = Global.GetText(data.nameKey);
		_fishCapacityText.text = data.fishCapacity.ToString();
		// Shows inCount over boughtCount, e.g. "1/3".
		_decoAmountText.text = string.Format("{0}/{1}", data.inCount, data.boughtCount);
		_putButton.SetActiveButton(data.Addable(tankId));
		_outButton.SetActiveButton(data.Outable(tankId));

		Transform decoPrefab = AquariumManager.DECO_PREFAB_ROOT.FindDecoChild(data.id, tankId);
		// If the decoration isn't found in this tank, the local child at index id - 1 is used
		// instead (id 1 gives child 0) and the thumbnail sprite is shown. In both cases only the
		// chosen transform's name is passed to SetChildActiveSelf on the local root.
		if (decoPrefab == null)
		{
			decoPrefab = _decoPrefabRoot.GetChild(data.id - 1);
			_thumbnailImage.SetActive(true);
			_thumbnailImage.sprite = ResourceManager.instance.GetDecoSprite(data.image);
		}
		else
		{
			_thumbnailImage.SetActive(false);
		}
		_decoPrefabRoot.gameObject.SetChildActiveSelf(decoPrefab.name);
	}

	public void ShowCapacityUpAnimation()
	{
		GameObject capacityUpAnimation = _fishCapacityText.gameObject.FindChild("CapacityUpAnimation");
		// Nothing happens if the child is missing. Both tweens are reset before playing, so
		// back-to-back purchases restart the animation.
		if (capacityUpAnimation != null)
		{
			capacityUpAnimation.GetComponent<TweenPosition>().ResetToBeginning();
			capacityUpAnimation.GetComponent<TweenPosition>().PlayForward();
			capacityUpAnimation.GetComponent<TweenAlpha>().ResetToBeginning();
			capacityUpAnimation.GetComponent<TweenAlpha>().PlayForward();
		}
	}

	protected override List<Text> GetAmountTexts()
	{
		// Gives the base panel both count texts.
		return new List<Text>{ _fishCapacityText, _decoAmountText };
	}
	

}
