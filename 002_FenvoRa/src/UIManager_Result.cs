using System.Collections;
using UnityEngine;

/// <summary>
/// Results screen shown after a trip; the one static reference to it is kept in _instance.
/// </summary>
public class UIManager_Result : MonoBehaviour
{
    private static UIManager_Result _instance;

    private Color blurColor;

    public UnityEngine.UI.Image blurPanel;

    public UnityEngine.UI.Image resultImage;

    public RectTransform resultRT;

    public RectTransform infoBoxRT;

    public RectTransform fishCountRT;

    public RectTransform fishSizeRT;

    public RectTransform priceRT;

    public UnityEngine.UI.Image fishIconImage;

    public UnityEngine.UI.Text priceText;

    public UnityEngine.UI.Text fishCountText;

    public UnityEngine.UI.Text fishSizeText;

    public UnityEngine.UI.Text priceText_Best;

    public UnityEngine.UI.Text fishCountText_Best;

    public UnityEngine.UI.Text fishSizeText_Best;

    public UnityEngine.UI.Text closeText;

    public GameObject closeButtonObject;

    public bool bClose;

    public UI_Money moneyUI;

    public UIItem_CatchFish[] catchFishItems;

    public RectTransform[] newIconRTs;

    public UnityEngine.UI.Text[] newIconTexts;

    public UnityEngine.UI.ScrollRect scrollRect;

    public AnimationCurve curve;

    [Header("수입량 관련")]
    public ResourceGain[] resourceGains;

    /// <summary>
    /// Holds the amount currently shown by the count-up; kept apart from the target total passed to
    /// the count-up methods.
    /// </summary>
    private int mCurrentMoney;

    /// <summary>
    /// Handle from StartCoroutine; Unity can stop a specific run only through this handle, so it
    /// must be kept while the count-up is running.
    /// </summary>
    private Coroutine mSetTotalMoney;

    [Header("배경 이미지 저장 관련")]
    public UnityEngine.UI.CanvasScaler canvasScaler;

    [Header("스냅샷")]
    public RectTransform snapshotRT;

    public UnityEngine.UI.Image stageSnapshotImage;

    public UnityEngine.UI.Image completionImage;

    public UnityEngine.UI.Image completionImage_Deep;

    public UnityEngine.UI.Text completionText;

    public UnityEngine.UI.Text stageNameText;

    public GameObject goldExParticleObj;

    public int snapshotState;

    /// <summary>
    /// Handle for the blur coroutine, kept for the same reason as mSetTotalMoney so a running fade
    /// can be stopped before another starts.
    /// </summary>
    private Coroutine mSetBlurPanel;

    private int mResourceGainPoolIdx;

    [Header("추가된 물고기")]
    public UnityEngine.UI.Image adFishPanel;

    public UnityEngine.UI.Image adFishLightImage;

    public UnityEngine.UI.Text adFishDescText;

    public UnityEngine.UI.Text adFishIgnoreButtonText;

    public UnityEngine.UI.Text adFishMoneyText;

    public RectTransform adFishRT;

    public RectTransform adFishButtonGroupRT;

    public bool isAccept;

    public int bonusPrice;

    public UnityEngine.UI.Image adBtnImage;

    public UnityEngine.UI.Image ignoreBtnImage;

    public RectTransform backLightRT;

    public UIButton_Buy adBtn;

    public UIButton_Buy ignorBtn;

    public static UIManager_Result instance => null;

    private void Awake() { }

    private void Start() { }

    private void SetTotalMoney(int totalPrice) { }

    private IEnumerator CoSetTotalMoney(int totalPrice) { return null; }

    public void SetPositionNewIcons() { }

    public void SetSnapshot() { }

    /// <summary>
    /// Takes two fish id arrays, one for the regular list and one for the deep list.
    /// </summary>
    private IEnumerator CoSetSnapshot(int[] fishIdList, int[] fishIdList_deep) { return null; }

    public void OnClick_Share() { }

    public void OnClick_Close() { }

    public void OnClick_Accept() { }

    public void OnClick_ShowAd() { }

    /// <summary>
    /// The ad result arrives as a bool, so a failed or skipped ad reaches this same entry point
    /// with false.
    /// </summary>
    public void ShowAdCallback(bool isSuccess) { }

    public void ShowAdSuccess() { }

    public void SetResourceGain(int value, Vector3 pos) { }

    /// <summary>
    /// isBlur defaults to true, so calling with no argument turns the blur on.
    /// </summary>
    public void SetBlurPanel(bool isBlur = true) { }

    private IEnumerator CoSetBlurPanel(bool isBlur) { return null; }
}
