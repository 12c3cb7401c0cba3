using System;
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
}
