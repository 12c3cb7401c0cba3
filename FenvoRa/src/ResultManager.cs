/*
 * Builds the end-of-dive result screen from GameManager.catchFishList. Start groups the fish by
 * species id into catchInfoDic, keeps the order each species first appeared in catchInfoIdList,
 * adds the rounded prices into totalPrice and tracks the largest length, spawning one dead fish
 * per catch. It then saves the money, turns on the walls, tints the background and fills the rows
 * and summary texts. After one frame it starts the new-icon pulse and CoResult, which shows the
 * earnings and then either allows closing or opens the bonus-fish panel.
 */
using System.Collections;

using System.Collections.Generic;

using System.Linq;

using DG.Tweening;

using System.Runtime.CompilerServices;


using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;



// ResultManager.cs 파일의 클래스 선언부

public class ResultManager : MonoBehaviour

{

    /// <summary>
    /// The background colour read just before the tint starts, kept so the no-catch case can tween
    /// back to it.
    /// </summary>
    private Color oceanColor;

    private Color bestColor;

    public SpriteRenderer undergroundBg;

    public SpriteRenderer undergroundLight;

    public SpriteRenderer characterSpriteRenderer;

    public GameObject waterSplashObj;

    public ShipObject shipObject;

    public Transform ropePivot;

    public IslandDirector islandDircetor;

    public Rope rope;

    public DeadFishManager deadFishManager;

    private bool isShipFront;

    public GameObject colliderContainer;

    public Transform colliderTF_Left;

    public Transform colliderTF_Right;

    public Transform colliderTF_Bottom;

    /// <summary>
    /// Species ids in first-caught order; row i of the scroll list shows catchInfoIdList[i].
    /// </summary>
    public List<int> catchInfoIdList;

    [SerializeField] private GameObject _waveContainerObject;

    [SerializeField] private GameObject _undergroundObject;

    [SerializeField] private GameObject _backgroundObject;

    public Dictionary<int, UIItem_CatchFish.Info> catchInfoDic;

    private int totalPrice;

    private float bestSize;



    /// <summary>
    /// Creates both collections before Start fills them, so they begin empty on every load of the
    /// scene.
    /// </summary>
    void Awake()

    {

        catchInfoDic = new Dictionary<int, UIItem_CatchFish.Info>();

        catchInfoIdList = new List<int>();

    }

    

    IEnumerator Start()

    {

        // The dive's catch, one row a species: how many, the largest, what they sold for, and
        // whether the species was caught for the first time. The dive has paid the money already
        // (GameManager.Result).
        foreach (Fish.Info fish in GameManager.catchFishList)

        {

            // Each fish is rounded on its own, so 2.5 and 3.4 add up to 2 + 3 = 5 (Unity rounds
            // halves to even), not to a rounded 5.9.
            int price = Mathf.RoundToInt(fish.price);

            totalPrice += price;

            bestSize = Mathf.Max(bestSize, fish.length);

            UIItem_CatchFish.Info info;

            if (catchInfoDic.TryGetValue(fish.id, out info))

            {

                info.count++;

                info.price += price;

                info.max_size = Mathf.Max(info.max_size, fish.length);

                info.isNew |= fish.isNew;

            }

            else

            {

                info = new UIItem_CatchFish.Info(fish.id, 1, fish.length, price, fish.isNew);

                catchInfoIdList.Add(fish.id);

            }

            // Writes the entry back, which keeps the dictionary current even if Info is a struct
            // changed as a copy.
            catchInfoDic[fish.id] = info;

            // Each caught fish also falls as a dead fish between the walls, one above the other.
            DeadFish deadFish = Instantiate(deadFishManager.srcDeadFishObject, deadFishManager.makeTransform).GetComponent<DeadFish>();

            // The stack height comes from the list size before this fish is added: the third fish
            // has Count 2, so y = 4 + 2 * 2 = 8.
            deadFish.transform.localPosition = new Vector3(Random.Range(-8.0f, 8.0f), 4.0f + deadFishManager.deadFishList.Count * 2.0f);

            deadFish.SetFish(fish);

            deadFishManager.deadFishList.Add(deadFish);

        }

        // The dive's earnings are kept in the saved money.
        DBManager.SetMoney(Global.money);

        SetCollider();

        deadFishManager.SetDeadFishs();

        StartUnderGrounBgColorAnimation(1f);

        BindCatchedFishToScrollRect();

        SetFishCountInfosToUi();

        // Lets one frame pass after the rows are filled, before the new icons are positioned.
        yield return null;

        UIManager_Result.instance.SetPositionNewIcons();

        StartCoroutine(CoNewIconLoop());

        yield return StartCoroutine(CoResult());

    }



    void SetCollider()

    {

        // The walls the caught fish fall between stand where the scene places them.
        colliderContainer.SetActive(true);

    }



    void StartUnderGrounBgColorAnimation(float duration)

    {

        oceanColor = undergroundBg.color;

        // bestSize stays 0 unless some fish has a positive length, so an empty dive keeps its
        // colour and the light fades out.
        bestColor = bestSize > 0f ? Color.white : oceanColor;

        undergroundBg.DOColor(bestColor, duration);

        undergroundLight.DOFade(bestSize > 0f ? 1f : 0f, duration);

    }



    void BindCatchedFishToScrollRect()

    {

        UIItem_CatchFish[] items = UIManager_Result.instance.catchFishItems;

        for (int i = 0; i < items.Length; i++)

        {

            // Rows beyond the species count are hidden. With more species than rows, only the
            // first items.Length species are shown.
            items[i].gameObject.SetActive(i < catchInfoIdList.Count);

            if (i < catchInfoIdList.Count)

                items[i].SetInfo(catchInfoDic[catchInfoIdList[i]]);

        }

        UIManager_Result.instance.scrollRect.verticalNormalizedPosition = 1f;

    }



    void SetFishCountInfosToUi()

    {

        UIManager_Result ui = UIManager_Result.instance;

        int count = catchInfoDic.Values.Sum(x => x.count);

        ui.fishCountText.text = count.ToString();

        // "0.#" keeps at most one decimal: 23.46 becomes "23.5cm" and 0 becomes "0cm".
        ui.fishSizeText.text = bestSize.ToString("0.#") + "cm";

        // With no catch the best-catch texts and icon are left as they are.
        if (catchInfoIdList.Count == 0)

            return;

        // The best catch: the species of the largest fish.
        UIItem_CatchFish.Info best = catchInfoDic.Values.OrderByDescending(x => x.max_size).First();

        ui.fishIconImage.sprite = CollectionManager.instance.GetInfoWithID(best.info_id).icon;

        ui.fishCountText_Best.text = best.count.ToString();

        ui.fishSizeText_Best.text = best.max_size.ToString("0.#") + "cm";

        ui.priceText_Best.text = best.price.ToCurrency();

    }



    IEnumerator CoNewIconLoop()

    {

        UIManager_Result ui = UIManager_Result.instance;

        // Repeats every second until the coroutine stops with this object; only icons active at
        // that moment pulse.
        while (true)

        {

            foreach (RectTransform icon in ui.newIconRTs)

                if (icon.gameObject.activeSelf)

                    icon.DOPunchScale(Vector3.one * 0.2f, 0.5f);

            yield return new WaitForSeconds(1f);

        }

    }



    /// <summary>
    /// The earnings count up; with a catch the bonus fish (one more of the best catch) is offered,
    /// else the screen can be closed at once.
    /// </summary>
    IEnumerator CoResult()

    {

        UIManager_Result ui = UIManager_Result.instance;

        yield return new WaitForSeconds(0.5f);

        ui.SetResourceGain(totalPrice, ui.priceRT.position);

        yield return new WaitForSeconds(1f);

        MyUtill.Log("result: " + catchInfoDic.Values.Sum(x => x.count) + " fish, " + totalPrice + " coins, money " + Global.money);

        // An empty catch skips the bonus offer and makes the screen closable right away.
        if (catchInfoIdList.Count == 0)

        {

            ui.closeButtonObject.SetActive(true);

            ui.bClose = true;

            yield break;

        }

        UIItem_CatchFish.Info best = catchInfoDic.Values.OrderByDescending(x => x.max_size).First();

        // The average price of one fish of that species: 3 fish sold for 30 give 10.
        ui.bonusPrice = best.price / best.count;

        // Cleared before the panel opens, so the bonus starts out not accepted.
        ui.isAccept = false;

        ui.adFishMoneyText.text = ui.bonusPrice.ToCurrency();

        ui.adFishDescText.text = "+" + ui.bonusPrice.ToCurrency();

        ui.adFishPanel.gameObject.SetActive(true);

        ui.SetBlurPanel();

    }

}
