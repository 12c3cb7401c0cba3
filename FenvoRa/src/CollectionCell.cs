using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A stage's page of the collection: each of its fish caught (name and largest size) or not (?).
/// </summary>
public class CollectionCell : MonoBehaviour
{
	public Transform moveTransform;
	public Text titleText;
	public Text[] fishTexts;
	public CollectionCompleteGauge gauge;
	public int stageId;

	public void Init(int stageId)
	{
		this.stageId = stageId;
		StageData stage = StageManager.GetStageData(stageId);
		var fishList = stage.collectiblefishList;
		titleText.text = stage.stageName;
		for (int i = 0; i < fishTexts.Length; i++)
		{
			// Text slots beyond the stage's fish are hidden. Fish beyond the slots are not shown.
			fishTexts[i].gameObject.SetActive(i < fishList.Count);
			if (i < fishList.Count)
				SetFish(fishTexts[i], fishList[i]);
		}
		// The gear reward shows when the stage is complete and no "KingSizeReward_" key exists for
		// it, for example "KingSizeReward_3". The amount is the sum of the stage's fish prices.
		gauge.SetFill(ChapterDataManager.GetCollectionRate(stageId)).SetGearReward(ChapterDataManager.IsCompletedStage(stageId) && !PlayerPrefs.HasKey("KingSizeReward_" + stageId), fishList.Sum(x => x.price));
	}

	private static void SetFish(Text text, CollectionManager.CollectionInfo info)
	{
		if (info.isOwned == false)
		{
			text.text = "?";
			return;
		}
		CollectionManager.CollectionInfo saved = null;
		Global.collectionInfoDic?.TryGetValue(info.id, out saved);
		// The saved largest size is used when it is above 0; otherwise the fish's data length is
		// used. The "0" format rounds, so 42.6 shows as "43cm".
		float size = saved != null && saved.max_size > 0 ? saved.max_size : info.fishData.length;
		// A fish with no matching text row shows only its size.
		text.text = $"{DataManager.instance.fishTextData.FirstOrDefault(x => x.id == info.name)?.text} {size:0}cm";
	}

	public void Open()
	{
		gameObject.SetActive(true);
		// Built again on every open, so it shows the latest catches.
		Init(stageId);
	}

	public void TestCheck()
	{
		// The page is redrawn only when the group reward is given.
		if (CollectionManager.instance.GiveGroupReward(stageId))
			Init(stageId);
	}

	public void SetCurrentStageCellInfo(StageLevel level)
	{
		gauge.SetLock(level == StageLevel.NONE);
	}
}
