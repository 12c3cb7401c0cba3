// Stand-in for the Facebook SDK's app-event logger (`logger`) and the store billing plugin's signed purchase
// data (`apps`); the services are not here. App events are logged. The Play licence key comes from
// FENVORA_ANDROID_PUBLIC_KEY (none when unset); billing holds no purchase unless one is put in `apps.purchases`.
using System.Collections.Generic;
using UnityEngine;

public static class logger
{
    public static void AppEvent(string platform, string eventName, string value)
    {
        Debug.Log("[facebook] AppEvent " + platform + " " + eventName + "=" + value);
    }

    public static string GetAndroidBase64PublicKey()
    {
        return System.Environment.GetEnvironmentVariable("FENVORA_ANDROID_PUBLIC_KEY");
    }
}

public static class apps
{
    // Product id -> the purchase data the store signed for it.
    public static readonly Dictionary<string, string> purchases = new Dictionary<string, string>();

    public static string SignedData(string productID, double price)
    {
        string data;
        return purchases.TryGetValue(productID, out data) ? data : null;
    }
}
