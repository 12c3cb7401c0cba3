using System;
using UnityEngine;

/// <summary>
/// Asks a new player for a nickname. ConfirmAction gets whether a nickname was taken.
/// </summary>
public class UI_NicknamePopup : MonoBehaviour
{
    private const string PREFAB_PATH = "UI/UI_NicknamePopup";
    private const string NICKNAME_KEY = "Nickname";

    public Action<bool> ConfirmAction;

    // Whether the free nickname-change coupon is spent by this popup (not for a first nickname).
    public bool UseFreeCoupon;

    public static UI_NicknamePopup Instantiate()
    {
        return Instantiate(Resources.Load<UI_NicknamePopup>(PREFAB_PATH));
    }

    public void Activate(GameObject parent)
    {
        transform.SetParent(parent.transform, false);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The confirm button, with the nickname typed; a blank one is refused.
    /// </summary>
    public void OnClick_Confirm(string nickname)
    {
        bool isSucceed = !string.IsNullOrWhiteSpace(nickname);
        if (isSucceed)
        {
            PlayerPrefs.SetString(NICKNAME_KEY, nickname.Trim());
            PlayerPrefs.Save();
            gameObject.SetActive(false);
        }
        ConfirmAction?.Invoke(isSucceed);
    }
}
