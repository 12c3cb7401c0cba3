using UnityEngine;
using UnityEngine.UI;
using static E;
using DG.Tweening;

#if AAA_UCOE
using AAAUCOE;
#endif

#if GameAnalysis
using GameAnalytics;
#endif

public class IAPPanel : MonoBehaviour
{
    public RectTransform myRectTransform;
    public Animator characterAnimator;
    public ScrollRect scrollRect;

    public UIItem_IAP[] iapItems;
    public UIItem_IAP iapItems_removeAd;
    public UIItem_IAP iapItems_removeAd2;

    public TalkBox catTalkBox;
    public Text limitItemText;
    public Text removeAdDesc;

    public Text bestSellerText;

    public GameObject starterPackage;
    public GameObject removeAd;
    public GameObject removeAd2;

    public Image restoreBtnImage;
    public Image restoreIconImage;
    public Text restoreText;

    [Header("Price Tags")]
    public GameObject saleGear1;
    public GameObject saleGear2;

    public Text saleGear1Price;
    public Text saleGear2Price;

    private void Start()
    {
        Managers.iap.CheckSubscription();
        CheckPending();
    }

    private void OnEnable()
    {
        Refresh();
    }

    // The purchase overlay CheckPending shows does not outlive the store unless a purchase is
    // still under way.
    void OnDisable()
    {
        if (Managers.iap.pending_Product == null)
            SceneChanger.instance.Hide();
    }

    public void Refresh()
    {
        foreach (UIItem_IAP item in iapItems)
            item.Refresh();

        iapItems_removeAd.Refresh();
        iapItems_removeAd2.Refresh();

        UpdateLimitedElements();
    }

    public void OnClick_Restore()
    {
        GameManager.instance.OnClick();

        //복원하시겠습니까?
        Popup.UseThisPopup(Managers.localData.GetText(TextID.GameText.Desc_Pay_Retore), 
            Managers.localData.GetText(TextID.GameText.Desc_Ask_Restore), delegate ()
        {
            GameManager.instance.OnClick();

            Managers.iap.Restore();

            Refresh();

            //복원하였습니다.
            SystemMessage pop = PopupManager.GetIngamePanel<SystemMessage>();
            pop?.ShowSystemMessage(Managers.localData.GetText(TextID.GameText.Desc_DoneRestore));

            Managers.data.player.playReson.isRestorePurchase = true;
        });
    }

    public void OnValueChanged_ItemScroll(Vector2 pos)
    {
    }

    public void OnClick_BuyProduct(int id)
    {
        PopupPurchare popupPurchare = PopupManager.GetObjAs<PopupPurchare>(ResourceManager.Instance.Get(ConfigPrefabs.POPUP_PURCHASE));

        var products = Managers.iap.products;

        for (int i = 0; i < products.Count; ++i)
        {
            if (products[i].product.definition.id == IAPProductInfo.IAPProductIDs[id])
            {
                PopupManager.GetObjAs<PopupPurchare>(popupPurchare.gameObject).Init(products[i],
                    myRectTransform, ((RectTransform)scrollRect.transform).sizeDelta, scrollRect.content.anchoredPosition);
            }
        }
    }

    public void CheckPending()
    {
        if (Managers.iap == null || !Managers.iap.isInited) return;

        if (Managers.iap.pending_Product != null)
        {
            SceneChanger loadingPopUp = SceneChanger.instance;
            loadingPopUp?.Show(Managers.localData.GetText(TextID.GameText.Desc_Purchasing), 30f, true);
        }
        else
        {
            SceneChanger loadingPopUp = SceneChanger.instance;
            loadingPopUp?.Hide();
        }
    }

    private void OnValidate()
    {
        iapItems = scrollRect.content.GetComponentsInChildren<UIItem_IAP>();
    }

    private void UpdateLimitedElements()
    {

        removeAd.SetActive(Managers.data.player.GetFlag(PlayerData.Flag.PaymentRemovAd25cm));
        removeAd2.SetActive(Managers.data.player.GetFlag(PlayerData.Flag.PaymentRemovAd25cm1));


        int itemCount = 2;

        if (Managers.data.player.GetFlag(PlayerData.Flag.PaymentRemovAd25cm))
        {
            --itemCount;
        }

        if (Managers.data.player.GetFlag(PlayerData.Flag.PaymentRemovAd25cm1))
        {
            --itemCount;
        }

        // 광고제거 둘 다 구매했다면. 구매복원 버튼의 기능을 안함
        if (itemCount == 0)
        {
            restoreBtnImage.sprite = ResourceManager.Instance.GetSprite(3);
            RectTransform rt = restoreBtnImage.GetComponent<RectTransform>();
            rt.sizeDelta = new Vector2(70, 70);
            restoreIconImage.enabled = false;
            restoreText.enabled = true;

            restoreBtnImage.GetComponent<UnityEngine.UI.Button>().enabled = false;
        }
        else
        {
            restoreBtnImage.sprite = ResourceManager.Instance.GetSprite(30);
            RectTransform rt = restoreBtnImage.GetComponent<RectTransform>();
            rt.sizeDelta = new Vector2(90, 90);
            restoreIconImage.enabled = true;
            restoreText.enabled = false;

            restoreBtnImage.GetComponent<UnityEngine.UI.Button>().enabled = true;
        }

        starterPackage.SetActive(false);
    }
}
