using UnityEngine;

public enum PlatformType
{
	Android,
	IOS,
	Editor
}

/// <summary>
/// The store platform the game runs on, as the analytics events name it.
/// </summary>
public static class RuntimePlatformUtil
{
	public static PlatformType GetPlatform()
	{
		switch (Application.platform)
		{
		case RuntimePlatform.Android:
			return PlatformType.Android;
		case RuntimePlatform.IPhonePlayer:
			return PlatformType.IOS;
		default:
			return PlatformType.Editor;
		}
	}
}
