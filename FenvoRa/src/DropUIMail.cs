using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drag handler of the top mail card: mailValueX is how far the card has been dragged on x since
/// the drag began (negative to the left).
/// </summary>
public class DropUIMail : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    public static float mailValueX;

    public void OnBeginDrag(PointerEventData eventData)
    {
        mailValueX = 0f;
    }

    public void OnDrag(PointerEventData eventData)
    {
        mailValueX += eventData.delta.x;
    }
}
