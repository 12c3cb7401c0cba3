/*
 * Groups the Adjust tracking entry points the game calls: funnel steps, events with one key/value
 * parameter, in-app purchase details, first-purchase users and AppLovin MAX ad revenue, all
 * reached through the static inst accessor.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Networking;

public class AdjustManager : MonoBehaviour
{
    private static AdjustManager _inst;

    public static AdjustManager inst
    {
        get { return _inst; }
    }

    private void Awake()
    {

    }

    private void Start()
    {

    }

    private void Init()
    {

    }

    private com.adjust.sdk.AdjustEvent GetSnapshotEvent(string token)
    {
        return null;
    }

    public void TrackFunnel(AdjustUtil.Funnel type, int value = -1)
    {
        
    }

    /// <summary>
    /// When param is not passed, it is a struct whose key and value are both null.
    /// </summary>
    public void TrackEvent(AdjustUtil.Event type, AdjustUtil.EventParameter param = default(AdjustUtil.EventParameter))
    {
        
    }

    public void TrackEventIAP(string sku, double amount, string currency, string payload, string transactionID, string receipt)
    {
        
    }

    public void TrackEventFirstBuyingUser()
    {
       
    }
    
    public void TrackAdRevenueForApplovinMax(MaxSdkBase.AdInfo adInfo)
    {
        
    }
}
