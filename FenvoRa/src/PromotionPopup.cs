/*
 * Shows a paged carousel of current promotional notices, each with a downloaded image, an optional
 * reward badge, and previous/next arrows. Show keeps the type 1 notices whose time window contains
 * now and that have an image. It opens only when a reward notice (link "/") exists whose
 * serverName matches the running bundle id. UpdateInfo redraws the page at noticeIndex: the badge,
 * the arrows, and the image variant for the bundle id, served from a per-Show texture cache or
 * downloaded by the GetImage coroutine. A click either grants the reward through onRewarded or
 * opens the notice link, then hides the popup.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

public class PromotionPopup : MonoBehaviour
{
    [SerializeField] private GameObject goLoading;
    [SerializeField] private RawImage rawImage;

    [Space(15f)]
    [SerializeField] private Text txtInstallBtn;
    [SerializeField] private Text txtInstallReward;

    [Space(15f)]
    [SerializeField] private GameObject goReward;
    [SerializeField] private Image imgRewardIcon;
    [SerializeField] private Text txtRewardAmount;

    [Space(15f)]
    [SerializeField] private List<Image> imgIndexList;
    [SerializeField] private GameObject goNext;
    [SerializeField] private GameObject goPrev;

    [SerializeField] private Sprite sprCoin;
    [SerializeField] private Sprite sprGear;

    [SerializeField] private Color colorOn;
    [SerializeField] private Color colorOff;

    private Action onClickPromotion;
    private Action onRewarded;

    /// <summary>
    /// Keyed by image URL and rebuilt on every Show, so textures are downloaded again each time the
    /// popup reopens.
    /// </summary>
    private Dictionary<string, Texture> cachedTextures;
    private List<FenvoRa.NoticeData> cachedNoticeDatas;


    /// <summary>
    /// The position in cachedNoticeDatas, also used to pick an entry from that notice's
    /// noticeImages array.
    /// </summary>
    private int noticeIndex = 0;

    IEnumerator GetImage(string url, RawImage img)
    {
        // 1. 이미지 다운로드
        UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequestTexture.GetTexture(url);
        yield return www.SendWebRequest();

        // 2. 텍스처 생성
        UnityEngine.Networking.DownloadHandlerTexture handler = www.downloadHandler as UnityEngine.Networking.DownloadHandlerTexture;
        // A texture is cached and shown only when the request succeeded. On failure the image
        // keeps its previous texture, but the loading indicator is still hidden.
        if (handler != null && string.IsNullOrEmpty(www.error))
        {
            Texture2D texture = handler.texture;
            cachedTextures[url] = texture;
            img.texture = texture;
        }

        goLoading.SetActive(false);

        www.Dispose();
    }


    private void GetPromotionReward(FenvoRa.NoticeData data)
    {
        // UpdateInfo hides goReward first, so the badge appears only for notices with a reward.
        // Types other than Gear and Gold keep whichever sprite was set before.
        if (data.promReward != null)
        {
            goReward.SetActive(true);
            switch (data.promReward.type)
            {
                case E.ResourceType.Gear:
                    imgRewardIcon.sprite = sprGear;
                    break;

                case E.ResourceType.Gold:
                    imgRewardIcon.sprite = sprCoin;
                    break;

                default:
                    break;
            }

            txtRewardAmount.text = $"{data.promReward.amount.ToString()}";
        }
    }

    private void UpdateInfo(FenvoRa.NoticeData data)
    {
        goLoading.SetActive(true);
        goReward.SetActive(false);

        GetPromotionReward(data);

        // Show already filtered out ended notices, so this covers a reward notice that expired
        // while the popup was open. The rest of the page is still updated after Hide.
        if (data.link == "/" && data.endTime < MyUtill.Timestamp)
        {

            Hide();
        }


        // With 3 notices, index 0 shows only next and index 2 shows only prev; with a single
        // notice both arrows are hidden.
        goPrev.SetActive(noticeIndex != 0);
        goNext.SetActive(noticeIndex != cachedNoticeDatas.Count - 1);

        // A cache hit sets the texture at once and clears the loading indicator. A miss leaves the
        // indicator on until GetImage finishes.
        void UpdateTexture(string url)
        {
            if (cachedTextures.ContainsKey(url))
            {
                rawImage.texture = cachedTextures[url];
                goLoading.SetActive(false);
            }
            else
            {
                StartCoroutine(GetImage(url, rawImage));
            }
        }

        // The bundle id picks which image variant to load. For an id that matches no case, the
        // texture is left unchanged and the loading indicator stays on.
        var name = MX_plugins.Instance.GetUnityBundleId();
        // The per-page image array is used only when it has an entry at noticeIndex; otherwise the
        // notice's single noticeImage is used.
        if (data.noticeImages != null && noticeIndex < data.noticeImages.Length)
        {
            switch (name)
            {
                case "io.ralvitec.springtment.global":
                    UpdateTexture(data.noticeImages[noticeIndex].global);
                    break;

                case "io.ralvitec.springtment.kakao":
                    UpdateTexture(data.noticeImages[noticeIndex].kakao);
                    break;

                case "io.ralvitec.appeggaquarium.tw":
                    UpdateTexture(data.noticeImages[noticeIndex].tw);
                    break;

                default:
                    break;
            }
        }
        else
        {
            switch (name)
            {
                case "io.ralvitec.springtment.global":
                    UpdateTexture(data.noticeImage.global);
                    break;

                case "io.ralvitec.springtment.kakao":
                    UpdateTexture(data.noticeImage.kakao);
                    break;

                case "io.ralvitec.appeggaquarium.tw":
                    UpdateTexture(data.noticeImage.tw);
                    break;

                default:
                    break;
            }
        }
    }

    public void Show()
    {
        if (NoticeUtil.noticeDataList == null)
        {
            return;
        }

        cachedTextures = new Dictionary<string, Texture>();
        // Only notices of type 1, started before now, ending after now, and with an image take
        // part in paging.
        cachedNoticeDatas = NoticeUtil.noticeDataList.Where(data => data.type == 1 && data.startTime < MyUtill.Timestamp && data.endTime > MyUtill.Timestamp && data.noticeImage != null).ToList();

        // The carousel starts on the first reward notice. If there is none, Show returns without
        // changing the popup's visibility.
        int rewardIndex = cachedNoticeDatas.FindIndex(data => data.link == "/");
        if (rewardIndex >= 0)
        {
            noticeIndex = rewardIndex;
            var reward = cachedNoticeDatas[rewardIndex];
            var unityBundleID = MX_plugins.Instance.GetUnityBundleId();

            // Each listed bundle id opens the popup only when the reward notice's serverName
            // equals the last segment of that id. Any other bundle id, or a mismatch, falls
            // through to Hide.
            if (unityBundleID == "io.ralvitec.springtment.android.memes")
            {
                if (reward.serverName == "memes")
                {
                    UpdateInfo(reward);
                    gameObject.SetActive(true);
                    return;
                }
            }
            else if (unityBundleID == "io.ralvitec.springtment.android.pudgy")
            {
                if (reward.serverName == "pudgy")
                {
                    UpdateInfo(reward);
                    gameObject.SetActive(true);
                    return;
                }
            }
            else if (unityBundleID == "io.ralvitec.springtment.android.hamster")
            {
                if (reward.serverName == "hamster")
                {
                    UpdateInfo(reward);
                    gameObject.SetActive(true);
                    return;
                }
            }
            else if (unityBundleID == "io.ralvitec.springtment.android.openstars")
            {
                if (reward.serverName == "openstars")
                {
                    UpdateInfo(reward);
                    gameObject.SetActive(true);
                    return;
                }
            }
            else if (unityBundleID == "io.ralvitec.springtment.android.movepaws")
            {
                if (reward.serverName == "movepaws")
                {
                    UpdateInfo(reward);
                    gameObject.SetActive(true);
                    return;
                }
            }
            else if (unityBundleID == "io.ralvitec.springtment.android.dungeonmatch")
            {
                if (reward.serverName == "dungeonmatch")
                {
                    UpdateInfo(reward);
                    gameObject.SetActive(true);
                    return;
                }
            }
            else if (unityBundleID == "io.ralvitec.springtment.android.mahjongcube")
            {
                if (reward.serverName == "mahjongcube")
                {
                    UpdateInfo(reward);
                    gameObject.SetActive(true);
                    return;
                }
            }
            else if (unityBundleID == "io.ralvitec.springtment.android.brainout")
            {
                if (reward.serverName == "brainout")
                {
                    UpdateInfo(reward);
                    gameObject.SetActive(true);
                    return;
                }
            }
            else if (unityBundleID == "io.ralvitec.springtment.android.retrodinos")
            {
                if (reward.serverName == "retrodinos")
                {
                    UpdateInfo(reward);
                    gameObject.SetActive(true);
                    return;
                }
            }

            Hide();
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetOnRewarded(Action val)
    {
        onRewarded = val;
    }

    /// <summary>
    /// Grants the reward for the reward notice, otherwise opens the current notice's link if
    /// there is one, then always closes.
    /// </summary>
    public void OnClick_Promotion()
    {


        // A link of "/" marks the reward notice, which grants the reward instead of opening a URL.
        // This needs Show to have filled cachedNoticeDatas.
        if (cachedNoticeDatas[noticeIndex].link == "/")
        {
            onRewarded?.Invoke();
        }
        else if (cachedNoticeDatas[noticeIndex].link != null)
        {
            Application.OpenURL(cachedNoticeDatas[noticeIndex].link);
        }


        Hide();

    }

    public void OnClick_Next()
    {
        // The index is not range-checked here; this relies on goNext being hidden on the last
        // page, just as OnClick_Prev relies on goPrev being hidden on the first.
        noticeIndex++;
        UpdateInfo(cachedNoticeDatas[noticeIndex]);
    }

    public void OnClick_Prev()
    {
        noticeIndex--;
        UpdateInfo(cachedNoticeDatas[noticeIndex]);
    }
}
