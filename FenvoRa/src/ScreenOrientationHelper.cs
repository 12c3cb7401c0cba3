using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the screen and fits the canvases under an object to it: landscape canvases match the height,
/// portrait ones the width.
/// </summary>
public static class ScreenOrientationHelper
{
    public static void SetOrientationLandsScapeForChild(GameObject root, bool isLandscape)
    {
        Screen.orientation = isLandscape ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;
        foreach (CanvasScaler scaler in root.GetComponentsInChildren<CanvasScaler>(true))
            scaler.matchWidthOrHeight = isLandscape ? 1f : 0f;
    }

    public static void ResetOrientation()
    {
        Screen.orientation = ScreenOrientation.Portrait;
    }
}
