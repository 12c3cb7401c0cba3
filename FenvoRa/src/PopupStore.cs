using UnityEngine;

/// <summary>
/// The in-app store popup of the home screen; EnableContent shows or hides its content.
/// </summary>
public class PopupStore : MonoBehaviour
{
    public static PopupStore instance { get; private set; }

    public GameObject content;

    void Awake()
    {
        instance = this;
    }

    public void EnableContent(bool enable)
    {
        content.SetActive(enable);
    }
}
