using UnityEngine;

/// <summary>
/// The options' entry to the account link popup.
/// </summary>
public class UIAccountLinkPopup : MonoBehaviour
{
    public Popup_AccountLink accountLinkPopup;

    public void Show()
    {
        accountLinkPopup.gameObject.SetActive(true);
        accountLinkPopup.Init();
        accountLinkPopup.Show();
    }
}
