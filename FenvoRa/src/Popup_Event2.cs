using UnityEngine;

/// <summary>
/// The dream-stage event popup's second page.
/// </summary>
public class Popup_Event2 : MonoBehaviour
{
    public static Popup_Event2 instance { get; private set; }

    void Awake()
    {
        instance = this;
    }

    public void Show2()
    {
        gameObject.SetActive(true);
    }
}
