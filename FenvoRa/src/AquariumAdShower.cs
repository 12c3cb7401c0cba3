using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static holder for the caller's reward ad callback, so only one pending callback is kept at a
/// time.
/// </summary>
public static class AquariumAdShower
{
	public static void ShowAd(Action<bool> additionalCallback)
	{
		_additionalCallback = additionalCallback;
		AdWrapper.Inst.ShowAd(E.AdPlace.AquaExpBonus, AdCallback);
	}

	/// <summary>
	/// The pending callback is taken before it runs, so one ad rewards once.
	/// </summary>
	private static void AdCallback(bool result)
	{
		Action<bool> callback = _additionalCallback;
		_additionalCallback = null;
		if (callback != null)
		{
			callback(result);
		}
	}

	/// <summary>
	/// Overwritten by each ShowAd call.
	/// </summary>
	private static Action<bool> _additionalCallback;
}
