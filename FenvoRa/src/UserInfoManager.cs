using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's collection state as the collection page reads it: saved catches, red dots, tutorial.
/// </summary>
public class UserInfoManager : MonoBehaviour
{
	private static UserInfoManager _instance;
	public static UserInfoManager instance => _instance ?? (_instance = FindObjectOfType<UserInfoManager>() ?? new GameObject(nameof(UserInfoManager)).AddComponent<UserInfoManager>());

	public List<int> cullection_Reddot_stageArr = new List<int>();
	public Text userIntelligence;

	/// <summary>
	/// The idx-th fish of the normal-sea stages in order (three a stage).
	/// </summary>
	public CollectionManager.CollectionInfo GetCollectionAt(Vector3 position, bool deepSea, int idx)
	{
		var fishList = StageData.List.Where(x => x.deepSea == deepSea).SelectMany(x => x.collectiblefishList).ToList();
		return idx < fishList.Count ? fishList[idx] : new CollectionManager.CollectionInfo();
	}

	/// <summary>
	/// The largest size caught of the fish (0 when never caught) and its weight.
	/// </summary>
	public KeepFishData GetFishCertification(int fishId)
	{
		CollectionManager.CollectionInfo saved = null;
		Global.collectionInfoDic?.TryGetValue(fishId, out saved);
		var info = CollectionManager.instance.GetInfoWithID(fishId);
		return new KeepFishData(saved != null ? saved.max_size : 0f, info.fishData.weight);
	}

	public float GetStageKingSizeCompleteInfo(int stageId)
	{
		return ChapterDataManager.GetCollectionRate(stageId);
	}

	public void SetNewOpenStageList(StageLevel level)
	{
		PlayerPrefs.SetInt("CollectionOpenStage", (int)level);
	}

	public void SetCollectionRedDotStageData(StageLevel level)
	{
		cullection_Reddot_stageArr.Remove((int)level);
	}

	public void SetTutorialDone()
	{
		PlayerPrefs.SetInt("CollectionTutorial", 1);
	}
}
