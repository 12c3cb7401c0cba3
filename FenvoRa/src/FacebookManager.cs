/*
 * Sends analytics events for tutorial completion and purchases. CompleteTutorial always sends a
 * Firebase event and an AppsFlyer event. Then, unless a TutoAfStart key exists, it sends the user
 * id and rank events once per device, guarded by the FBSDK_remark flag. Purchased sets up a
 * listener that logs whether AppsFlyer's validation result counts as a real purchase. On Android
 * it asks AppsFlyer to validate the purchase with the public key and signed data, and on other
 * platforms it sends a plain af_purchase event.
 */
using System;
using System.Collections.Generic;
using AppsFlyerSDK;
using LitJson;
using UnityEngine;

public class FacebookManager
{
	public static void CompleteTutorial()
	{
		Debug.Log("FacebookManager:Tuto Complete");
		FirebaseManager.Send("TutoComplete");
		AppsFlyer.sendEvent(AppEventCodes.TutoComplete, (Dictionary<string, string>)null);
		if (PlayerPrefs.HasKey("TutoAfStart"))
		{
			return;
		}
		if (PlayerPrefs.GetInt("FBSDK_remark", 0) == 1)
		{
			return;
		}
		Debug.Log("FacebookManager:Tuto Complete time to log/payload");
		// The flag is set and saved before the events are sent, so the remark events go out at
		// most once even if this method is called again.
		PlayerPrefs.SetInt("FBSDK_remark", 1);
		PlayerPrefs.Save();
		string platform = RuntimePlatformUtil.GetPlatform().ToString();
		logger.AppEvent(platform, "Opt_Remark_UID", DataManager.Instance.usrInfo.username);
		logger.AppEvent(platform, "Opt_Remark_Rank", DataManager.Instance.GetRank().ToString());
		AppsFlyer.sendEvent("Opt_Remark_UID", (Dictionary<string, string>)null);
		AppsFlyer.sendEvent("Opt_Remark_Rank", (Dictionary<string, string>)null);
	}

	public static void Purchased(int itemCount, string itemType, string productID, string currency, double price)
	{
		AppsFlyerPurchaseEventRequestValidationResultListener listener = new AppsFlyerPurchaseEventRequestValidationResultListener();
		listener.onSuccess += delegate(string validationResult)
		{
			Debug.Log("STORE INFO REQUEST SUCESS " + validationResult);
			// This stays false unless revenue_validation_result holds a validation_status that
			// parses to 0.
			bool isRealPurchase = false;
			JsonData resultJson = null;
			if (!string.IsNullOrEmpty(validationResult))
			{
				resultJson = JsonMapper.ToObject(validationResult);
			}
			if (resultJson == null)
			{
				Debug.LogError("validationResult is null");
			}
			else
			{
				// A non-object result is only logged, and the key checks below still run.
				if (resultJson.GetJsonType() != JsonType.Object)
				{
					Debug.LogError("validationResult is not a json object");
				}
				if (resultJson.ContainsKey("purchase_receipt") && resultJson.ContainsKey("revenue_validation_result"))
				{
					JsonData revenueValidationResult = resultJson["revenue_validation_result"];
					if (revenueValidationResult != null && revenueValidationResult.ContainsKey("validation_status"))
					{
						string validationStatus = revenueValidationResult["validation_status"].ToString();
						int status = 0;
						Debug.Log("validationResult[validation_status]:" + validationStatus);
						try
						{
							// Example: "0" counts as real and "1" as a test-store purchase. A
							// value that is not a number falls back to 0 and so counts as real.
							status = int.Parse(validationStatus);
						}
						catch
						{
							status = 0;
						}
						if (status == 0)
						{
							isRealPurchase = true;
						}
					}
				}
				if (isRealPurchase)
				{
					Debug.Log("[IS_REAL_PURCHASE_EVENT]:PURCHASE");
				}
				else
				{
					Debug.Log("[IS_REAL_PURCHASE_EVENT]:TESTORE_PURCHASE");
				}
			}
		};
		// A failed request is always logged as a test-store purchase.
		listener.onFailure += delegate
		{
			Debug.Log("STORE INFO REQUEST FAIL");
			Debug.Log("[IS_REAL_PURCHASE_EVENT]:TESTORE_PURCHASE");
		};
		string androidBase64PublicKey = logger.GetAndroidBase64PublicKey();
		string signedData = apps.SignedData(productID, price);
		if (RuntimePlatformUtil.GetPlatform() == PlatformType.Android)
		{
			Debug.Log("AF AOS ECID:" + LoginManager.Instance.GetCachedUid());
			// The signed data must be non-null and longer than ten characters, and the key must be
			// non-null.
			if (signedData != null && signedData.Length > 10 && androidBase64PublicKey != null)
			{
				Debug.Log(signedData ?? "");
				// The price is sent as text in the current culture's format, and the quantity is
				// always "1".
				AppsFlyer.validateAndSendInAppPurchase(androidBase64PublicKey, signedData, price.ToString(), currency, new Dictionary<string, string>
				{
					{
						"af_content_id",
						productID
					},
					{
						"af_quantity",
						"1"
					}
				}, listener);
				return;
			}
			Debug.Log("ECID signedData fail");
			// When the check fails, the same request is still sent with the same values; only the
			// log line differs.
			AppsFlyer.validateAndSendInAppPurchase(androidBase64PublicKey, signedData, price.ToString(), currency, new Dictionary<string, string>
			{
				{
					"af_content_id",
					productID
				},
				{
					"af_quantity",
					"1"
				}
			}, listener);
		}
		else
		{
			Debug.Log("AF IOS ECID:" + LoginManager.Instance.GetCachedUid());
			// On this branch nothing is validated, so the listener is never called and no real or
			// test-store result is logged.
			AppsFlyer.sendEvent("af_purchase", new Dictionary<string, string>
			{
				{
					"af_content_id",
					productID
				},
				{
					"af_quantity",
					"1"
				}
			});
		}
	}
}
