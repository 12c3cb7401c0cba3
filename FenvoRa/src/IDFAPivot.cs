using System;
using System.Collections;
using FenvoRa.SDK;
using UnityEngine;

public partial class IDFAPivot : MonoBehaviour
{
    public static Action<Action> ShowPopupIDFA;

    [SerializeField]
    private Popup_IDFA popupIDFA;

    /// <summary>
    /// Publishes the static hook on Start. Calls made before Start, or after this object is
    /// destroyed, do not reach this popup.
    /// </summary>
    private void Start()
    {
        IDFAPivot.ShowPopupIDFA = delegate (Action callback)
        {
            StartCoroutine(popupIDFAIE(callback));
        };
    }

    /// <summary>
    /// Where the device can ask for ad tracking, the popup asks the player first and only an allow goes on to
    /// the system's request; the callback runs once this is settled.
    /// </summary>
    private IEnumerator popupIDFAIE(Action callback)
    {
        if (AdTracking.Instance.AvailableCheckAppTracking())
        {
            popupIDFA.isAllowed = null;
            popupIDFA.gameObject.SetActive(true);
            // Closed another way (the home screen hides it with its panels) counts as not now.
            yield return new WaitWhile(() => popupIDFA.isAllowed == null && popupIDFA.gameObject.activeSelf);

            if (popupIDFA.isAllowed == true)
            {
                string status = null;
                AdTracking.Instance.TrackingPermissionCallback = answer => status = answer;
                AdTracking.Instance.RequestPermission();
                yield return new WaitUntil(() => status != null);
            }
        }
        callback?.Invoke();
    }
}
