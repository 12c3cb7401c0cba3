using System;
using UnityEngine;

public static class HomeGearAdShower
{
	public static void ShowAd(Action<bool> additionalCallback)
	{
		_additionalCallback = additionalCallback;
		AdWrapper.Inst.ShowAd(E.AdPlace.Home, AdCallback);
	}

	private static void AdCallback(bool result)
	{
		if (result)
			OnSuccess();
		else
			OnFail();

		Action<bool> callback = _additionalCallback;
		_additionalCallback = null;
		callback?.Invoke(result);
	}

	/// <summary>
	/// The watched ad pays the gear of the day's ad count, then counts as watched.
	/// </summary>
	private static void OnSuccess()
	{
		Global.gear += AdConstants.GetHomeAdReward();
		AdWatchTimeContainer.OnAdWatched(E.AdPlace.Home);
		Global.SaveServerData();
	}

	private static void OnFail()
	{
		Debug.Log("[ad] home ad not watched");
	}

	/// <summary>
	/// A static field, so only one pending caller callback is held at a time.
	/// </summary>
	private static Action<bool> _additionalCallback;
}
