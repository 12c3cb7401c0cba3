using UnityEngine;

/// <summary>
/// The rate-the-game popup on the home screen: agreeing opens the store's review flow.
/// </summary>
public class Popup_Review : HomePopup
{
    public E.ReviewPopupState state;

    public override void Show()
    {
        state = E.ReviewPopupState.Default;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void OnClick_Review()
    {
        state = E.ReviewPopupState.Review;
        PlayerPrefs.SetInt("ReviewDone", 1);
        FenvoRa.SDK.Core.Instance.ReviewFlow();
        Hide();
    }

    public void OnClick_Later()
    {
        Hide();
    }
}
