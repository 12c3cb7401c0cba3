/*
 * Handles the outcomes of store purchases. A success runs the shared OnBuySuccessCallback and the
 * caller's callback, then looks up the product's reward row by key, grants the reward, adds the
 * price to Global's purchase totals and reports the payment to analytics. A failure shows a popup
 * only when SetShowFailPopup armed it, and a restore gives back product flags from the store's
 * list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class IapCallbacks
{
    private static Action _additionalSuccessCallback;

    private static bool _showFailPopup;

    public static void SetAdditionalSuccessCallback(Action callback)
    {
        IapCallbacks._additionalSuccessCallback = callback;
    }

    public static void SetShowFailPopup(bool value)
    {
        IapCallbacks._showFailPopup = value;
    }

    public static void OnBuySuccess(string key, string currencyCode = "", double lprice = 0.0, Action onBuySuccess = null)
    {
        OnBuySuccessCallback.ProcessCallback();
        if (onBuySuccess != null)
        {
            onBuySuccess();
        }
        StoreRewardItem storeRewardItem;
        // An unknown key grants nothing and changes no totals; only the callbacks above have run.
        if (FileManager.instance.FindData<StoreRewardItem>("StoreRewardItem", (StoreRewardItem x) => string.Equals(x.id, key), out storeRewardItem))
        {
            storeRewardItem.SendReward();
            double priceAndSetPrice = storeRewardItem.GetPriceAndSetPrice(lprice);
            Global.totalPurchaseCount++;
            // The price from the reward row, based on lprice, is added in double precision and
            // stored back as a float.
            Global.totalSpentCash = (float)((double)Global.totalSpentCash + priceAndSetPrice);
            List<IAPItem> freeProdtuctIdList = Managers.iap.freeProdtuctIdList;
            if (freeProdtuctIdList != null && freeProdtuctIdList.Count > 0)
            {
                // Each free product matching the key is tracked as both tried and confirmed.
                foreach (IAPItem item in Managers.iap.freeProdtuctIdList)
                {
                    if (item.IapKey.Equals(storeRewardItem.id))
                    {
                        FirebaseManager.TrackEvent(item.Name + "_buy_try", FirebaseManager.CreateOneValueParameters(PlayerPrefs.GetInt("advancedStage", 0)));
                        FirebaseManager.TrackEvent(item.Name + "_buy_confirm", FirebaseManager.CreateOneValueParameters(PlayerPrefs.GetInt("advancedStage", 0)));
                    }
                }
            }
            // The payment is reported once: rows with a settlement type go to the first tracker,
            // all others to the second.
            if (storeRewardItem.SettlementType != null)
            {
                FirebaseManager.TrackOnesStorePayment(key, storeRewardItem.SettlementType, storeRewardItem.CreateSeparatedIapValueList(), currencyCode, lprice);
                return;
            }
            FirebaseManager.TrackTwosStorePayment(key, storeRewardItem.CreateSeparatedIapValueList(), currencyCode, lprice);
        }
    }

    public static void OnBuyFailed()
    {
        Debug.Log("[iap] purchase failed");
        if (_showFailPopup)
        {
            // The flag is cleared before the popup shows, so only the first failure after each
            // SetShowFailPopup(true) gets a popup.
            _showFailPopup = false;
            Popup.UseThisPopup(Global.GetText(TextID.GameText.Desc_PurchaseFail));
        }
    }

    /// <summary>
    /// Gives back what the owned products (the store's restore list) left with the player: their
    /// flags, such as the removed ads. A product whose flag is held already gives nothing again.
    /// </summary>
    public static void OnRestore(string restoreJson)
    {
        int restored = 0;
        // A null or empty string is read as an empty list.
        foreach (Newtonsoft.Json.Linq.JToken owned in Newtonsoft.Json.Linq.JArray.Parse(string.IsNullOrEmpty(restoreJson) ? "[]" : restoreJson))
        {
            StoreRewardItem item;
            if (FileManager.instance.FindData<StoreRewardItem>("StoreRewardItem", x => x.id == (string)owned["productId"], out item) && !string.IsNullOrEmpty(item.flag))
            {
                PlayerData.Flag flag = (PlayerData.Flag)Enum.Parse(typeof(PlayerData.Flag), item.flag);
                if (!Managers.data.player.GetFlag(flag))
                {
                    Managers.data.player.SetFlag(flag, true);
                    restored++;
                }
            }
        }
        // Player data is saved once, after all products, even when nothing was restored.
        Managers.data.player.Save();
        Debug.Log("[iap] restored " + restored + " products");
    }

    /// <summary>
    /// A product given for free (no payment), tracked by its store key.
    /// </summary>
    public class IAPItem
    {
        public string IapKey;

        public string Name;
    }
}
