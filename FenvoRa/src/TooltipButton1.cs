using UnityEngine;

/// <summary>
/// Tooltip button of the in-game controller; GameManager enables it only in the tutorial and guide.
/// </summary>
public class TooltipButton1 : MonoBehaviour
{
}
