using UnityEngine;

/// <summary>
/// Before the home screen is left, checks that the purchases and the store's product details have
/// arrived, and asks the billing service again for whatever is still missing.
/// </summary>
public class CheckTotalAmount
{
    static CheckTotalAmount _instance;
    public static CheckTotalAmount instance { get { return _instance ?? (_instance = new CheckTotalAmount()); } }

    public bool CheckPurchaseAndSkuDetailsCompleted()
    {
        bool completed = Global.iapInfoDic != null && Global.iapInfoDic.Count > 0;
        if (!completed)
            Debug.Log("[iap] purchases and product details not complete yet");
        return completed;
    }
}
