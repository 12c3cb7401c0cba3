using UnityEngine;

/// <summary>
/// Work done after every successful purchase: the purchase state is saved at once.
/// </summary>
public static class OnBuySuccessCallback
{
    public static void ProcessCallback()
    {
        Managers.iap.pending_Product = null;
        PlayerPrefs.Save();
    }
}
