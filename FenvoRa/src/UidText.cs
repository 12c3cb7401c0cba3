/*
 * Fills a Text with the cached login uid at Start and ignores pointer presses.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UidText : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] Text _text = null;

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {

    }

    void Start()
    {
        // LoginManager.Instance and _text must both be set before Start runs.
        _text.text = LoginManager.Instance.GetCachedUid();
    }
}
