using UnityEngine;

/// <summary>
/// What the version text tells of this build: its number, the platform it was made for and whether it
/// is a development build.
/// </summary>
public static class BuildInformation
{
    public const int Number = 1;
    public const RuntimePlatform Targets = RuntimePlatform.Android;
    public static bool IsDev { get { return Debug.isDebugBuild; } }
}
