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
	}

	private static void AdCallback(bool result)
	{
	}

	/// <summary>
	/// Overwritten by each ShowAd call.
	/// </summary>
	private static Action<bool> _additionalCallback;
}
