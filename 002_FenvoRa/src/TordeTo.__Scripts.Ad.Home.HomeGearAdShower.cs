using System;
using UnityEngine;

public static class HomeGearAdShower
{
	public static void ShowAd(Action<bool> additionalCallback)
	{
	}

	private static void AdCallback(bool result)
	{
	}

	private static void OnSuccess()
	{
	}

	private static void OnFail()
	{
	}

	/// <summary>
	/// A static field, so only one pending caller callback is held at a time.
	/// </summary>
	private static Action<bool> _additionalCallback;
}
