/*
 * A popup telling the player that their accumulated offline balance was cleared, with a tick box
 * that must be checked before confirm is enabled. Callers chain SetConfirmAction and
 * SetDenyAction, then Show. Close and confirm both hide the popup first and then run their own
 * callback, which may be absent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DormantPopup : MonoBehaviour
{
    [SerializeField] private RectTransform rtBody;
    [SerializeField] private GameObject goCheck;
    [SerializeField] private DimmableButton confirmButton;
    [SerializeField] private CanvasGroup canvasGroup;

    private bool isCheck = false;

    private Action confirmAction = null;
    private Action denyAction = null;

    public DormantPopup SetConfirmAction(Action action)
    {
        confirmAction = action;

        return this;
    }

    public DormantPopup SetDenyAction(Action action)
    {
        denyAction = action;

        return this;
    }

    public DormantPopup Show()
    {
        gameObject.SetActive(true);
        UpdateInfo();

        // Confirm starts disabled on every Show, but isCheck and the tick mark keep their last
        // state.
        confirmButton.Interactable = false;

        return this;
    }

    public DormantPopup Hide()
    {
        gameObject.SetActive(false);

        return this;
    }

    private void UpdateInfo()
    {
        // The day count comes from the current offline profit table and is inserted into the
        // message.
        int date = GameSystem.Instance.NowOfflineProfitTable.Day;
        // Russian and any Chinese variant get their own text, and every other system language
        // falls back to English.
        string str = Application.systemLanguage switch
        {
            SystemLanguage.Russian => $"Ваш <color=#FF5FE4>{date}-дневный накопленный</color> баланс очищен",
            SystemLanguage.Chinese or SystemLanguage.ChineseSimplified or SystemLanguage.ChineseTraditional => $"你的 <color=#FF5FE4>{date}天的积累</color> 余额已被清零",
            _ => $"Your <color=#FF5FE4>{date}d accumulated</color> balance has been cleared",
        };
        // Only the first Text found under rtBody receives the message.
        rtBody.GetComponentInChildren<Text>().text = str;
    }

    public void OnClick_Close()
    {
        Hide();
        denyAction?.Invoke();
    }

    // The "I have read this" box: confirm is usable only while it is ticked.
    public void OnClick_Check()
    {
        isCheck = !isCheck;
        goCheck.SetActive(isCheck);
        confirmButton.Interactable = isCheck;
    }

    public void OnClick_Confirm()
    {
        Hide();
        confirmAction?.Invoke();
    }

}
