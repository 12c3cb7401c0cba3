using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// In-game HUD: the day and money texts, the black cover used between rounds, and the item
/// selection text.
/// </summary>
public class UIManager : MonoBehaviour
{
    private static UIManager _instance;
    public static UIManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<UIManager>();
            }
            return _instance;
        }
    }

    public Image blackImage;
    public GameObject gameTextRoot;
    public Text dayText;
    public Text moneyText;
    public ItemSelectText itemSelectText;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    public void BlackImaegFadeOut(float duration)
    {
        blackImage.gameObject.SetActive(true);
        blackImage.DOFade(0f, duration).OnComplete(() => blackImage.gameObject.SetActive(false));
    }

    /// <summary>
    /// Places the black cover on the target and fades it in; with isReverse it fades out instead.
    /// </summary>
    public void BlackImageProductionByObjectPositionSet(Transform target, bool isReverse = false)
    {
        blackImage.gameObject.SetActive(true);
        blackImage.transform.position = target.position;
        blackImage.DOFade(isReverse ? 0f : 1f, 0.5f);
    }

    public void UpdateInGameText()
    {
        dayText.text = Global.day.ToString();
        moneyText.text = Global.money.ToString();
    }

    public void SwitchVisibilityGameText(bool isVisible)
    {
        gameTextRoot.SetActive(isVisible);
    }

    public Text toastText;
    public Image shipImage;
    public ColorKey ck = new ColorKey();

    /// <summary>
    /// Effect colours keyed by sprite name; a name without one is white.
    /// </summary>
    public class ColorKey
    {
        public Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color GetColor(string name)
        {
            Color color;
            return colors.TryGetValue(name, out color) ? color : Color.white;
        }
    }

    public void ShowToastUI(string text)
    {
        toastText.text = text;
        toastText.gameObject.SetActive(true);
    }

    public static UIManager Instance
    {
        get
        {
            if (instance == null)
            {
                _instance = new GameObject(nameof(UIManager)).AddComponent<UIManager>();
            }
            return _instance;
        }
    }

    public void ShowLoading()
    {
        SceneChanger.ShowLoading(false);
    }

    /// <summary>
    /// Closes the loading overlay and asks the player to retry; the retry button runs onRetry.
    /// </summary>
    public void ShowRetryPopup(System.Action onRetry, string message = null)
    {
        SceneChanger.HideLoding();
        CommonMessagePopupData param = new CommonMessagePopupData();
        param.Message = message ?? LocalizationManager.GetText("login_fail_retry");
        param.Button1String = LocalizationManager.GetText("retry");
        param.ConfirmAction = onRetry;
        Popup.Instance.ShowCommonMessagePopup(param);
    }
    /// <summary>
    /// Announces a special item taken in the dive.
    /// </summary>
    public void ShowItem(E.ResourceType type)
    {
        ShowToastUI(type.ToString());
    }
    /// <summary>
    /// Shows the named in-game button (order and delay are the sorting order and fade delay).
    /// </summary>
    public void HazbinHotelWanted(string name, int order, float delay)
    {
        GameObject button = GameObject.Find(name);
        if (button != null)
            button.SetActive(true);
    }

    /// <summary>
    /// Hides the named in-game button.
    /// </summary>
    public void Wanted(string name, int order)
    {
        GameObject button = GameObject.Find(name);
        if (button != null)
            button.SetActive(false);
    }

    public UIManager_Sub mapWindow;
    public GameObject uiOption;
}
