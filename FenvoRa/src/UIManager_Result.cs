/*
 * Drives the end-of-dive result screen: earnings count up in the price text, pooled pop-ups show
 * each gain, and a bonus-fish offer pays either a plain bonus or, after a rewarded ad, the dive's
 * earnings plus twice the bonus. Every payment passes through SetResourceGain, which raises
 * mTargetMoney and restarts the count-up from the value already shown. Start hides the close
 * button and clears bClose, and OnClick_Close returns early until PayBonus turns both on, so the
 * offer is settled before leaving. Sharing first fills completion bars from how many of the
 * stage's distinct fish, and its deep-sea stage's, have collection data.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class UIManager_Result : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no check, so instance refers to the most recently awakened result screen.
    /// </summary>
    private static UIManager_Result _instance;

    /// <summary>
    /// The panel's colour as set up in the scene; it is the fully blurred target, and a copy with
    /// zero alpha is the cleared target.
    /// </summary>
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
    /// The number currently displayed; a restarted count-up starts here, so the shown value never
    /// jumps back.
    /// </summary>
    private int mCurrentMoney;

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

    /// <summary>
    /// 1 while the snapshot is being laid out, 2 after the end of the frame it was shown in.
    /// </summary>
    public int snapshotState;

    private Coroutine mSetBlurPanel;

    /// <summary>
    /// Next slot in the resourceGains ring; it wraps, so the oldest pop-up is reused.
    /// </summary>
    private int mResourceGainPoolIdx;

    [Header("추가된 물고기")]
    public UnityEngine.UI.Image adFishPanel;

    public UnityEngine.UI.Image adFishLightImage;

    public UnityEngine.UI.Text adFishDescText;

    public UnityEngine.UI.Text adFishIgnoreButtonText;

    public UnityEngine.UI.Text adFishMoneyText;

    public RectTransform adFishRT;

    public RectTransform adFishButtonGroupRT;

    /// <summary>
    /// Set by whichever of Accept or a successful ad runs first, so the bonus is paid once.
    /// </summary>
    public bool isAccept;

    public int bonusPrice;

    public UnityEngine.UI.Image adBtnImage;

    public UnityEngine.UI.Image ignoreBtnImage;

    public RectTransform backLightRT;

    public UIButton_Buy adBtn;

    public UIButton_Buy ignorBtn;

    public static UIManager_Result instance => _instance;

    private void Awake()
    {
        _instance = this;
        // Read in Awake, before any fade has changed the panel colour.
        blurColor = blurPanel.color;
    }

    private void Start()
    {
        bClose = false;
        closeButtonObject.SetActive(false);
        adFishPanel.gameObject.SetActive(false);
        snapshotRT.gameObject.SetActive(false);
        priceText.text = "0";
    }

    private void SetTotalMoney(int totalPrice)
    {
        if (mSetTotalMoney != null)
            StopCoroutine(mSetTotalMoney);
        // A new target replaces the running count-up instead of queuing behind it.
        mSetTotalMoney = StartCoroutine(CoSetTotalMoney(totalPrice));
    }

    private IEnumerator CoSetTotalMoney(int totalPrice)
    {
        int startMoney = mCurrentMoney;
        for (float t = 0f; t < 0.5f; t += Time.deltaTime)
        {
            // From 100 to 300, at t = 0.25 this shows 200.
            mCurrentMoney = Mathf.RoundToInt(Mathf.Lerp(startMoney, totalPrice, t / 0.5f));
            priceText.text = mCurrentMoney.ToCurrency();
            yield return null;
        }
        // The loop ends with t short of or past 0.5, so the exact target is written here.
        mCurrentMoney = totalPrice;
        priceText.text = mCurrentMoney.ToCurrency();
        mSetTotalMoney = null;
    }

    /// <summary>
    /// A NEW mark over each listed fish caught for the first time.
    /// </summary>
    public void SetPositionNewIcons()
    {
        int count = 0;
        foreach (UIItem_CatchFish item in catchFishItems)
        {
            // Marks go out in catchFishItems order; hidden items are skipped, and new fish beyond
            // the number of marks get none.
            if (count < newIconRTs.Length && item.gameObject.activeSelf && item.info.isNew)
            {
                newIconRTs[count].position = item.newIconRt.position;
                newIconRTs[count].gameObject.SetActive(true);
                newIconTexts[count].text = "NEW";
                count++;
            }
        }
        // Leftover marks are hidden so ones placed by an earlier call do not linger.
        for (; count < newIconRTs.Length; count++)
            newIconRTs[count].gameObject.SetActive(false);
    }

    public void SetSnapshot()
    {
        StageData stageData = StageManager.GetStageData(DataManager.instance.userData.stage);
        // Fish ids from all waves are flattened and made distinct, so a fish in several waves
        // counts once.
        int[] fishIdList = stageData.waves.Values.SelectMany(x => x).Select(x => (int)x).Distinct().ToArray();
        // With no mapping for this stage, the deep list stays empty and its bar shows 0.
        StageData deepData = StageData.NormalSeaToDeepSeaDictionary != null && StageData.NormalSeaToDeepSeaDictionary.TryGetValue(stageData.id, out int deepId) ? StageManager.GetStageData(deepId) : null;
        int[] fishIdList_deep = deepData == null ? new int[0] : deepData.waves.Values.SelectMany(x => x).Select(x => (int)x).Distinct().ToArray();
        DataManager.Text.Info stageText = DataManager.instance.stageTextData.FirstOrDefault(x => x.id == stageData.titleKey);
        stageNameText.text = stageText != null ? stageText.text : string.Empty;
        StartCoroutine(CoSetSnapshot(fishIdList, fishIdList_deep));
    }

    private IEnumerator CoSetSnapshot(int[] fishIdList, int[] fishIdList_deep)
    {
        snapshotState = 1;
        // 7 of 10 distinct fish with collection data gives 0.7, shown as 70%; an empty list gives
        // 0 rather than dividing by zero.
        float completion = fishIdList.Length == 0 ? 0f : (float)fishIdList.Count(id => CollectionManager.instance.GetCollectionData(id) != null) / fishIdList.Length;
        float completion_Deep = fishIdList_deep.Length == 0 ? 0f : (float)fishIdList_deep.Count(id => CollectionManager.instance.GetCollectionData(id) != null) / fishIdList_deep.Length;
        completionImage.fillAmount = completion;
        completionImage_Deep.fillAmount = completion_Deep;
        // The percentage text reflects only the normal sea; the deep sea shows only as a bar.
        completionText.text = Mathf.RoundToInt(completion * 100f) + "%";
        snapshotRT.gameObject.SetActive(true);
        // The snapshot is drawn before the screen is captured.
        yield return new WaitForEndOfFrame();
        snapshotState = 2;
    }

    public void OnClick_Share()
    {
        SetSnapshot();
        // StartCoroutine runs CoSetSnapshot up to its first yield, so the name and percentage
        // texts are already set here.
        ShareManager.Share(stageNameText.text + " " + completionText.text);
    }

    /// <summary>
    /// Back home with the new money, saved to the server as the next start reads it; after the ending's result, to the title that follows the ending.
    /// </summary>
    public void OnClick_Close()
    {
        if (!bClose)
            return;
        bClose = false;
        // The catch is shown once: a later result (the ending's) starts from none.
        GameManager.catchFishList.Clear();
        if (ResultEndingAreaDatabase.Instance.GetEndingArea() == ResultEndingAreaDatabase.EndingArea.Ending)
        {
            // The ending flag is reset and sawEnding set before SaveServerData runs.
            ResultEndingAreaDatabase.Instance.endingArea = ResultEndingAreaDatabase.EndingArea.Normal;
            Global.sawEnding = true;
            Global.SaveServerData();
            SceneChanger.instance.SceneChange("Title");
            return;
        }
        Global.SaveServerData();
        SceneChanger.instance.SceneChange("Home");
    }

    /// <summary>
    /// The bonus fish is taken as offered.
    /// </summary>
    public void OnClick_Accept()
    {
        if (isAccept)
            return;
        isAccept = true;
        PayBonus(bonusPrice);
    }

    public void OnClick_ShowAd()
    {
        if (isAccept)
            return;
        // The callback can arrive later, so ShowAdSuccess checks isAccept again.
        AdWrapper.Inst.ShowAd(E.AdPlace.IngameReward, ShowAdCallback);
    }

    public void ShowAdCallback(bool isSuccess)
    {
        if (isSuccess)
            ShowAdSuccess();
    }

    /// <summary>
    /// The ad was watched: the bonus fish comes with the dive's whole earnings doubled.
    /// </summary>
    public void ShowAdSuccess()
    {
        if (isAccept)
            return;
        isAccept = true;
        // With 500 earned and a bonus of 100 this pays 700, and the display climbs from 500 to
        // 1200.
        PayBonus(mTargetMoney + bonusPrice * 2);
    }

    public void SetResourceGain(int value, Vector3 pos)
    {
        // With an empty pool no pop-up appears, but the money still counts.
        if (resourceGains.Length > 0)
        {
            resourceGains[mResourceGainPoolIdx].Set(value, pos);
            mResourceGainPoolIdx = (mResourceGainPoolIdx + 1) % resourceGains.Length;
        }
        mTargetMoney += value;
        SetTotalMoney(mTargetMoney);
    }

    public void SetBlurPanel(bool isBlur = true)
    {
        if (mSetBlurPanel != null)
            StopCoroutine(mSetBlurPanel);
        mSetBlurPanel = StartCoroutine(CoSetBlurPanel(isBlur));
    }

    private IEnumerator CoSetBlurPanel(bool isBlur)
    {
        // Activated first so a fade-out is visible; it is deactivated at the end only when
        // clearing.
        blurPanel.gameObject.SetActive(true);
        // Starting from the current colour lets an interrupted fade continue without a jump.
        Color from = blurPanel.color;
        Color to = isBlur ? blurColor : new Color(blurColor.r, blurColor.g, blurColor.b, 0f);
        for (float t = 0f; t < 0.3f; t += Time.deltaTime)
        {
            blurPanel.color = Color.Lerp(from, to, t / 0.3f);
            yield return null;
        }
        blurPanel.color = to;
        blurPanel.gameObject.SetActive(isBlur);
        mSetBlurPanel = null;
    }

    /// <summary>
    /// The dive's earnings shown so far (the target of the count-up).
    /// </summary>
    private int mTargetMoney;

    /// <summary>
    /// The bonus is paid into the saved money once, and the offer closes.
    /// </summary>
    private void PayBonus(int amount)
    {
        // The saved money is raised and stored before the display is updated.
        Global.money += amount;
        DBManager.SetMoney(Global.money);
        SetResourceGain(amount, adFishRT.position);
        // Hiding the offer and clearing the blur come before enabling close, so leaving is
        // possible only once the bonus is paid.
        adFishPanel.gameObject.SetActive(false);
        SetBlurPanel(false);
        closeButtonObject.SetActive(true);
        bClose = true;
    }

}
