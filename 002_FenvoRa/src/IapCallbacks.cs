using System;
using System.Collections.Generic;
using UnityEngine;

public static class IapCallbacks
{
    private static Action _additionalSuccessCallback;

    private static bool _showFailPopup;

    /// <summary>
    /// Only one callback is held. Each call replaces the previous one.
    /// </summary>
    public static void SetAdditionalSuccessCallback(Action callback)
    {
        IapCallbacks._additionalSuccessCallback = callback;
    }

    public static void SetShowFailPopup(bool value)
    {
        IapCallbacks._showFailPopup = value;
    }

    /// <summary>
    /// The caller's onBuySuccess runs before the reward lookup. It runs even when the key matches
    /// no StoreRewardItem, in which case nothing is granted, counted or tracked.
    /// </summary>
    public static void OnBuySuccess(string key, string currencyCode = "", double lprice = 0.0, Action onBuySuccess = null)
    {
        OnBuySuccessCallback.ProcessCallback();
        if (onBuySuccess != null)
        {
            onBuySuccess();
        }
        StoreRewardItem storeRewardItem;
        if (FileManager.instance.FindData<StoreRewardItem>("StoreRewardItem", (StoreRewardItem x) => string.Equals(x.id, key), out storeRewardItem))
        {
            storeRewardItem.SendReward();
            double priceAndSetPrice = storeRewardItem.GetPriceAndSetPrice(lprice);
            Global.totalPurchaseCount++;
            // The price is accumulated in double, then stored as float.
            Global.totalSpentCash = (float)((double)Global.totalSpentCash + priceAndSetPrice);
            List<IAPItem> freeProdtuctIdList = PurchaseManager.instance.freeProdtuctIdList;
            if (freeProdtuctIdList != null && freeProdtuctIdList.Count > 0)
            {
                // Free products log both the try and the confirm events here, since no separate
                // try step is recorded for them.
                foreach (IAPItem item in PurchaseManager.instance.freeProdtuctIdList)
                {
                    if (item.IapKey.Equals(storeRewardItem.id))
                    {
                        TrackingManager.instance.TrackEvent(item.Name + "_buy_try", Tracker.CreateOneValueParameters(PlayerPrefs.GetInt("advancedStage", 0)));
                        TrackingManager.instance.TrackEvent(item.Name + "_buy_confirm", Tracker.CreateOneValueParameters(PlayerPrefs.GetInt("advancedStage", 0)));
                    }
                }
            }
            // Items with a settlement type take the first payment tracking path and return. All
            // others take the second.
            if (storeRewardItem.SettlementType != null)
            {
                TrackingManager.instance.TrackOnesStorePayment(key, storeRewardItem.SettlementType, storeRewardItem.CreateSeparatedIapValueList(), currencyCode, lprice);
                return;
            }
            TrackingManager.instance.TrackTwosStorePayment(key, storeRewardItem.CreateSeparatedIapValueList(), currencyCode, lprice);
        }
    }

    public static void OnBuyFailed()
    {
    }
}
