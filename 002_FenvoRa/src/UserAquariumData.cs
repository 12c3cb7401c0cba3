using System;
using System.Collections.Generic;
using Newtonsoft.Json;

[Serializable]
[JsonObject]
public class UserAquariumData
{

	/// <summary>
	/// Computed values carry JsonIgnore, so they are never written to the save; only the public
	/// fields below persist.
	/// </summary>
	[JsonIgnore]
	public int Level
	{
		get
		{
			return 0;
		}
	}

	[JsonIgnore]
	public float ExpProgress
	{
		get
		{
			return 0f;
		}
	}

	[JsonIgnore]
	public int CurrLevelExp
	{
		get
		{
			return 0;
		}
	}

	[JsonIgnore]
	public int CurrMaxExp
	{
		get
		{
			return 0;
		}
	}

	[JsonIgnore]
	public int DecoCapacity
	{
		get
		{
			return 0;
		}
	}

	public bool MaxLevelNow()
	{
		return false;
	}

	public void Init()
	{
	}

	public bool ExistsReward(DateTime currTime)
	{
		return false;
	}

	public void AddNewFish(int fishID)
	{
	}

	internal void AddNewWaterTank(DateTime currTime)
	{
	}

	public void SetDecoData(AquariumDecoData data)
	{
	}

	public List<UserAquariumDecoData> GetTankDecoDatas(int tankID)
	{
		return null;
	}

	internal bool ExistsWaterTank()
	{
		return false;
	}

	internal bool Inited()
	{
		return false;
	}

	public void AddNewDeco(int decoID)
	{
	}

	public void AddNewBg(int bgID)
	{
	}

	public UserAquariumFishData PutFishToTank(int tankID, int fishID, DateTime utcNow)
	{
		return null;
	}

	internal UserAquariumFishData OutFishFromTank(int tankID, int fishID, DateTime currentTime)
	{
		return null;
	}

	internal UserAquariumFishData OutFishFromTank(Guid id, DateTime currentTime)
	{
		return null;
	}

	internal UserAquariumDecoData PutDecoToTank(int tankID, int decoID)
	{
		return null;
	}

	public void SetBg(int tankID, int bgID)
	{
	}

	public UserTankExpData GetExpData(int tankID)
	{
		return null;
	}

	private UserTankExpData InitTankData(int tankID, DateTime currentTime)
	{
		return null;
	}

	public int GetInFishcount(int fishID)
	{
		return 0;
	}

	public int GetBackgroundID(int tankID)
	{
		return 0;
	}

	public void SetToFinishedTutorial()
	{
	}

	public bool FinishedTutorial()
	{
		return false;
	}

	public int GetTotalBoughtFishCount()
	{
		return 0;
	}

	public int GetBoughtFishcount(int fishID)
	{
		return 0;
	}

	internal int GetTotalBoughtDecoCount()
	{
		return 0;
	}

	public int GetInDecoCount(int decoID)
	{
		return 0;
	}

	public int GetInDecoCountInTank(int decoID, int tankId)
	{
		return 0;
	}

	public int GetBoughtDecoCount(int decoID)
	{
		return 0;
	}

	public bool HasBoughtBackground(int bgID)
	{
		return false;
	}

	public bool BackgroundUsedNow(int bgID)
	{
		return false;
	}

	internal void OutDecoFromTank(Guid id)
	{
	}

	internal UserAquariumDecoData OutDecoFromTank(int decoId, int tankID)
	{
		return null;
	}

	internal bool FishAddableInTank(int fishId)
	{
		return false;
	}

	internal bool FishOutableInTank(int tankId, int fishID)
	{
		return false;
	}

	internal bool DecoAddableInTank(int decoID)
	{
		return false;
	}

	internal bool DecoOutableInTank(int tankID, int decoID)
	{
		return false;
	}

	private int GetInTankFishCount(int fishID, int tankID)
	{
		return 0;
	}

	private int GetNotInTankFishCount(int fishId)
	{
		return 0;
	}

	private int GetNoInTankDecoCount(int decoID)
	{
		return 0;
	}

	internal bool TrySkipTime(int tankID, DateTime currentTime)
	{
		return false;
	}

	internal void ForceSkipTime(int tankID, DateTime currentTime)
	{
	}

	internal bool TryGetExp(int tankID, DateTime currentTime)
	{
		return false;
	}

	public void AddExp(int expGetAmount, DateTime currentTime)
	{
	}

	internal bool HasEnoughCapacityToPutFish(int tankID, int fishID)
	{
		return false;
	}

	internal bool HasEnoughCapacityToPutDeco(int tankID, int decoID)
	{
		return false;
	}

	internal bool HasEnoughFishCapacityToOutDeco(int tankID, int decoID)
	{
		return false;
	}

	internal bool HasEnoughFishCapacityToChangeBg(int tankID, int toBeChangedBgID)
	{
		return false;
	}

	private int GetCurrInFishCapacity(int tankID)
	{
		return 0;
	}

	private int GetBgFishCapacity(int tankID)
	{
		return 0;
	}

	private int GetTankCapacity(int tankID)
	{
		return 0;
	}

	/// <summary>
	/// Newtonsoft.Json never serializes const members, so this attribute changes nothing; the
	/// constant stays out of the save either way.
	/// </summary>
	[JsonIgnore]
	private const int NOT_IN_TANK = -1;

	/// <summary>
	/// This shares the value -1 with NOT_IN_TANK, so a stored -1 alone does not tell which of the
	/// two meanings applies.
	/// </summary>
	[JsonIgnore]
	public const int DEFAULT_BACKGROUND_KEY = -1;

	/// <summary>
	/// Static fields are skipped by Newtonsoft.Json, so deserializing a save never assigns this;
	/// whoever loads the data has to set it.
	/// </summary>
	public static UserAquariumData Instance;

	public int Exp;

	public int decoCapacityUpByLevelUp;

	public int rewardedLevel;

	public int rewardCount;

	/// <summary>
	/// HashSet keeps tank indexes unique, so adding the same index twice leaves one entry.
	/// </summary>
	public HashSet<int> tankIndexes;

	public List<UserAquariumFishData> allFishDatas;

	public List<UserAquariumDecoData> allDecoDatas;

	public List<UserAquariumBgData> allBgDatas;

	/// <summary>
	/// Dictionary keys must be unique; deserializing JSON with a repeated key either throws or
	/// keeps one entry, depending on serializer settings.
	/// </summary>
	public Dictionary<int, UserTankExpData> boostDataDict;

	/// <summary>
	/// Backing field for FinishedTutorial and SetToFinishedTutorial; as a public field it is saved
	/// with the rest of the data.
	/// </summary>
	public bool finishedTutorial;
}
