using System.Collections;
using UnityEngine;

/// <summary>
/// The ad-tracking (IDFA) permission popup: the player allows or puts it off; the home screen closes it through Co_Hide.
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

    // The player's answer: null until a button is pressed.
    public bool? isAllowed;

    public void OnClick_Allow()
    {
        isAllowed = true;
        showPopup = StartCoroutine(Co_Hide());
    }

    public void OnClick_Later()
    {
        isAllowed = false;
        showPopup = StartCoroutine(Co_Hide());
    }
}
