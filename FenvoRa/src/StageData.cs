using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stage rows keyed by id; normal-sea ids map to a deep-sea twin at id + 100.
/// </summary>
public class StageData
{
	public static Dictionary<int, StageData> Dictionary;
	public static List<StageData> List;

	public static Dictionary<int, int> NormalSeaToDeepSeaDictionary;
	public static Dictionary<int, int> DeepSeaToNormalSeaDictionary;

	/// <summary>
	/// Empties the collections but keeps the instances, so AddData can refill them.
	/// </summary>
	public static void ClearData()
	{
		if (Dictionary != null)
		{
			Dictionary.Clear();
		}
		if (List != null)
		{
			List.Clear();
		}
		if (NormalSeaToDeepSeaDictionary != null)
		{
			NormalSeaToDeepSeaDictionary.Clear();
		}
		if (DeepSeaToNormalSeaDictionary != null)
		{
			DeepSeaToNormalSeaDictionary.Clear();
		}
	}

	public static void AddData(StageData newData)
	{
		if (Dictionary == null)
		{
			Dictionary = new Dictionary<int, StageData>();
		}
		if (List == null)
		{
			List = new List<StageData>();
		}
		if (NormalSeaToDeepSeaDictionary == null)
		{
			NormalSeaToDeepSeaDictionary = new Dictionary<int, int>();
		}
		if (DeepSeaToNormalSeaDictionary == null)
		{
			DeepSeaToNormalSeaDictionary = new Dictionary<int, int>();
		}

		// A duplicate id is ignored; the first row loaded wins in all four collections.
		if (!Dictionary.ContainsKey(newData.id))
		{
			Dictionary.Add(newData.id, newData);
			List.Add(newData);

			// Only normal stages add a pair, e.g. 1005 maps to 1105 and back. Deep-sea rows add no
			// entry.
			if (!newData.deepSea)
			{
				NormalSeaToDeepSeaDictionary.Add(newData.id, newData.id + 100);
				DeepSeaToNormalSeaDictionary.Add(newData.id + 100, newData.id);
			}
		}
	}

	public int id;
	public int stageGroupId;
	public float consumeAir;
	public float hardnessWeight;
	public int waveId;
	public int titleKey;
	public int descKey;
	public bool deepSea;
	public string thumbnail;
	public string islandSprite;
	public Dictionary<int, List<float>> waves;

	/// <summary>
	/// A background of the stage, shown once the completion value reaches its threshold.
	/// </summary>
	public class BgInfo
	{
		public int threshold;
		// Key of the background prefab.
		public string backgroundObject;
		// Prefix of the background sprites, e.g. "adstage_00".
		public string atlasName;
	}

	public List<BgInfo> bgInfos = new List<BgInfo>();
	public GameObject background;
	public int trueBackgroundID;

	public float ConsumeAir
	{
		get { return consumeAir; }
	}

	/// <summary>
	/// The background with the highest threshold not above value; the first one when value is
	/// below them all, null when the stage has none.
	/// </summary>
	public BgInfo GetBgInfo(int value)
	{
		BgInfo result = null;
		foreach (BgInfo bgInfo in bgInfos)
		{
			if (bgInfo.threshold <= value && (result == null || bgInfo.threshold >= result.threshold))
			{
				result = bgInfo;
			}
		}
		if (result == null && bgInfos.Count > 0)
		{
			result = bgInfos[0];
		}
		return result;
	}

	// The fish ids of each wave, in wave order; boss and land as the wave info panel shows them.
	public List<List<int>> wavesFishId = new List<List<int>>();
	public int[] boss;
	public bool hasMidBoss;
	public int land;

	/// <summary>
	/// One wave's cell: its fish (each marked caught from the saved catches) and, once any of
	/// them is caught, how many.
	/// </summary>
	public CellWaveInfoData GetWave(bool deepSea, int index)
	{
		StageData stage = this;
		int deepId;
		if (deepSea && NormalSeaToDeepSeaDictionary.TryGetValue(id, out deepId) && Dictionary.ContainsKey(deepId))
		{
			stage = Dictionary[deepId];
		}
		List<int> fishIds = index < stage.wavesFishId.Count ? stage.wavesFishId[index] : new List<int>();
		HashSet<int> catched = ChapterDataManager.GetCatchedFishIds();
		CellWaveInfoData data = new CellWaveInfoData { wave = index + 1, title = "Wave " + (index + 1) };
		data.fishes = fishIds.Select(x => new WaveInfoFishData { fishId = x, catched = catched.Contains(x) }).ToArray();
		int catchedCount = data.fishes.Count(x => x.catched);
		data.collectionOrder = catchedCount > 0 ? catchedCount : -1;
		data.progress = fishIds.Count > 0 ? catchedCount / (float)fishIds.Count : 0f;
		return data;
	}

	public string island_atlas_icon => islandSprite;
	public bool isClear => ChapterDataManager.IsCompletedStage(id);
	// From 1500 the collection lists the stage in its deep sea.
	public int diving_depth;
	public int group_id => land;
	public bool is_exploration = true;

	/// <summary>
	/// The stage's distinct fish, each with its saved catch.
	/// </summary>
	public List<CollectionManager.CollectionInfo> collectiblefishList =>
		wavesFishId.SelectMany(x => x).Distinct().Select(x => CollectionManager.instance.GetInfoWithID(x)).ToList();

	public string GetMeetSignName(StageIndex index)
	{
		return "\t\t" + stageName;
	}

	public string stageName => DataManager.instance.stageTextData.FirstOrDefault(x => x.id == titleKey)?.text;
}
