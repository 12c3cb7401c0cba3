/*
 * A single cell of the fish collection list. OnValidate binds its child UI by path, and SetToRare
 * or SetToDefault resize the content. OnClick_KingsizeReward reports goals and then passes control
 * to the collection popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIItem_Collection : MonoBehaviour
{
	/// <summary>
	/// The board width is scaled by 0.8 from its current value, so each extra call shrinks it again
	/// (300 → 240 → 192).
	/// </summary>
	public void SetToRare(float fishWidth)
	{
		RectTransform originObjRt = this.boardImage.rectTransform;
		this.contentRectTransform.sizeDelta = new Vector2(fishWidth + 36f, 220.8f);
		this.bestObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		this.boardImage.rectTransform.sizeDelta = new Vector2(originObjRt.sizeDelta.x * 0.8f, originObjRt.sizeDelta.y);
		this.bestObject.transform.localPosition = new Vector3(159f, -50f, 0f);
		this.nameText.rectTransform.localPosition = new Vector3(-4.16f, 92f, 0f);
		this.nameTagImage.sprite = E.Const.COLLECTION_NAME_BOARD_RARE;
	}

	/// <summary>
	/// Restores only the content width. The board size, best-marker scale, positions and name-tag
	/// sprite changed by SetToRare stay as they are.
	/// </summary>
	public void SetToDefault()
	{
		this.contentRectTransform.sizeDelta = new Vector2(370f, 220.8f);
	}

	private void Start()
	{
	}

	private void OnValidate()
	{
		this.myRectTransform = (RectTransform)base.transform;
		this.contentRectTransform = (RectTransform)this.myRectTransform.Find("contentPivot");
		this.boardImage = this.contentRectTransform.Find("collectionFishBoard").GetComponent<Image>();
		this.nameTagImage = this.boardImage.transform.Find("collectionFishNameTagImage").GetComponent<Image>();
		this.shadowImage = this.contentRectTransform.Find("collectionFishShadow").GetComponent<Image>();
		this.mainImage = this.contentRectTransform.Find("collectionFishIcon").GetComponent<Image>();
		this.nameText = this.boardImage.transform.Find("collectionFishNameText").GetComponent<Text>();
		this.bestSizeText = this.mainImage.transform.Find("collectionFishIconBoard").Find("bestSizeText").GetComponent<Text>();
		this.laurelObject = this.boardImage.transform.Find("collectionFishNameTagImage").Find("laurel").gameObject;
		this.bestObject = this.mainImage.transform.Find("collectionFishIconBoard").Find("bestObject").gameObject;
		this.bestTagImage = this.bestObject.transform.Find("tagImage").GetComponent<Image>();
	}

	public void OnClick_KingsizeReward()
	{
		FirebaseManager.LogEvent("txt_event_zzuni2", new Dictionary<string, string>());
		// The premium goal fires only while fewer than PREMIUM_DURATION days have passed since the
		// saved lastPremium time.
		if (TimeManager.Now.Subtract(MoneyManager.getInstance.saveData.lastPremium).TotalDays < (double)E.ConstInfo.PREMIUM_DURATION)
		{
			GameManager.getInstance.playerControl.useGoal(E.GoalEvent.PREMIUM_SIZE);
		}
		// Adds five saved counts into one total for the collection goal. For example, 10 + 2 + 1 +
		// 0 + 3 gives 16.
		int collectionCount = 0 + SaveDataManager.collectionSaveData.GetCount();
		collectionCount += SaveDataManager.fishSaveData.highLevelFishCatch.GetCount();
		collectionCount += SaveDataManager.fishSaveData.provisionFishCatch.GetCount();
		collectionCount += SaveDataManager.fishSaveData.water2FishCatch.GetCount();
		collectionCount += SaveDataManager.fishSaveData.water3FishCatch.GetCount();
		GameManager.getInstance.playerControl.Goal(E.GoalEvent.COLLECTION, collectionCount);
		UICollectionPopup.instance.OnClick_KingsizeRewardCommon();
	}

	public const float DEFAULT_WIDTH = 370f;

	public RectTransform myRectTransform;

	public int index;

	public RectTransform contentRectTransform;

	public Image boardImage;

	public Image mainImage;

	public Image shadowImage;

	public Image nameTagImage;

	public Text nameText;

	public Text bestSizeText;

	public GameObject laurelObject;

	public GameObject bestObject;

	public Image bestTagImage;

	public bool isEmpty;

	public Canvas imgBack;
}
