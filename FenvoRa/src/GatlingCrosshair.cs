using UnityEngine;

/// <summary>
/// The gatling gun's crosshair on the in-game HUD; its size follows the gun's spread.
/// </summary>
public class GatlingCrosshair : MonoBehaviour
{
    public RectTransform myRectTransform;
}
