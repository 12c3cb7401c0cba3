using System.Collections;
using UnityEngine;

/// <summary>
/// The ad-tracking (IDFA) permission popup; the home screen closes it through Co_Hide.
/// </summary>
public class Popup_IDFA : MonoBehaviour
{
    public bool isCoShowing;
    public Coroutine showPopup;

    public IEnumerator Co_Hide()
    {
        isCoShowing = false;
        gameObject.SetActive(false);
        showPopup = null;
        yield break;
    }
}
