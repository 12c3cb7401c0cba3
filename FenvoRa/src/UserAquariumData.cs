/*
 * Holds one player's aquarium save state: the fish, decorations and backgrounds they own, per-tank
 * EXP records and total EXP. Each owned item is a record whose tankID is either a tank index or
 * NOT_IN_TANK. Placing or removing an item rewrites that field, and a few placement fields,
 * instead of moving the record between collections. The counts of owned, placed and per-tank items
 * are therefore all filtered queries over the same three lists. Init must run first because the
 * collections start null. Fish earn EXP for their time in a tank, which TryGetExp later collects
 * into Exp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
			// Nothing is cached, so Level and the other derived values below follow Exp as soon as
			// it changes.
			return AquariumUserLevelChecker.GetCurrentLevel(Exp);
		}
	}

	[JsonIgnore]
	public float ExpProgress
	{
		get
		{
			return AquariumUserLevelChecker.GetCurrentLevelProgress(Level, Exp);
		}
	}

	[JsonIgnore]
	public int CurrLevelExp
	{
		get
		{
			return AquariumUserLevelChecker.GetCurrLevelExp(Level, Exp);
		}
	}

	[JsonIgnore]
	public int CurrMaxExp
	{
		get
		{
			return AquariumUserLevelChecker.GetCurrentLevelMaxExp(Level);
		}
	}

	[JsonIgnore]
	public int DecoCapacity
	{
		get
		{
			// Adds the saved level-up bonus to the shared default, giving the per-tank decoration
			// limit that HasEnoughCapacityToPutDeco enforces.
			return AquariumData.DEFAULT_DECO_CAPACITY + decoCapacityUpByLevelUp;
		}
	}

	public bool MaxLevelNow()
	{
		// The level checker signals the top level by reporting zero as that level's maximum EXP.
		return AquariumUserLevelChecker.GetCurrentLevelMaxExp(Level) == 0;
	}

	public void Init()
	{
		// Starting at 1 means ExistsReward becomes true only once Exp lifts Level above 1.
		rewardedLevel = 1;
		tankIndexes = new HashSet<int>();
		allFishDatas = new List<UserAquariumFishData>();
		allDecoDatas = new List<UserAquariumDecoData>();
		allBgDatas = new List<UserAquariumBgData>();
		boostDataDict = new Dictionary<int, UserTankExpData>();
	}

	public bool ExistsReward(DateTime currTime)
	{
		return rewardedLevel < Level;
	}

	public void AddNewFish(int fishID)
	{
		// A new copy is owned but unplaced; the Guid tells apart several copies of the same
		// fishID.
		allFishDatas.Add(new UserAquariumFishData { id = Guid.NewGuid(), fishID = fishID, tankID = NOT_IN_TANK });
	}

	internal void AddNewWaterTank(DateTime currTime)
	{
		// The new tank's index is the count before adding, so the first tank is 0 and the second
		// is 1; its EXP record starts counting from currTime.
		int tankID = tankIndexes.Count;
		tankIndexes.Add(tankID);
		boostDataDict[tankID] = InitTankData(tankID, currTime);
	}

	public void SetDecoData(AquariumDecoData data)
	{
		// Does nothing when no owned decoration has data.id.
		allDecoDatas.FirstOrDefault(x => x.id == data.id)?.SetData(data);
	}

	public List<UserAquariumDecoData> GetTankDecoDatas(int tankID)
	{
		return allDecoDatas.Where(x => x.tankID == tankID).ToList();
	}

	internal bool ExistsWaterTank()
	{
		return tankIndexes.Count > 0;
	}

	internal bool Inited()
	{
		// A non-null tankIndexes is what marks the data as set up, whether by Init or by a loaded
		// save.
		return tankIndexes != null;
	}

	public void AddNewDeco(int decoID)
	{
		allDecoDatas.Add(new UserAquariumDecoData { id = Guid.NewGuid(), decoID = decoID, tankID = NOT_IN_TANK });
	}

	public void AddNewBg(int bgID)
	{
		allBgDatas.Add(new UserAquariumBgData { id = Guid.NewGuid(), bgID = bgID, tankID = NOT_IN_TANK });
	}

	public UserAquariumFishData PutFishToTank(int tankID, int fishID, DateTime utcNow)
	{
		// Takes the first free copy of this fish type and returns null when every copy is placed;
		// tank capacity is checked separately by HasEnoughCapacityToPutFish.
		UserAquariumFishData fish = allFishDatas.FirstOrDefault(x => x.fishID == fishID && x.tankID == NOT_IN_TANK);
		if (fish != null)
		{
			fish.tankID = tankID;
			fish.tankInDate = utcNow;
		}
		return fish;
	}

	internal UserAquariumFishData OutFishFromTank(int tankID, int fishID, DateTime currentTime)
	{
		UserAquariumFishData fish = allFishDatas.FirstOrDefault(x => x.fishID == fishID && x.tankID == tankID);
		// Resolves the type to one concrete copy, then delegates so the EXP banking happens in a
		// single place.
		return fish == null ? null : OutFishFromTank(fish.id, currentTime);
	}

	internal UserAquariumFishData OutFishFromTank(Guid id, DateTime currentTime)
	{
		// The fish's EXP so far stays with the tank.
		UserAquariumFishData fish = allFishDatas.FirstOrDefault(x => x.id == id && x.tankID != NOT_IN_TANK);
		if (fish != null)
		{
			// This must run before tankID is cleared, since GetExpData looks up the tank by
			// fish.tankID; the cast truncates, so 2.9 earned EXP banks as 2.
			GetExpData(fish.tankID).outFishExp += (int)fish.GetExpOnTimeSpan(currentTime - fish.tankInDate);
			fish.tankID = NOT_IN_TANK;
		}
		return fish;
	}

	internal UserAquariumDecoData PutDecoToTank(int tankID, int decoID)
	{
		// A placed decoration starts in the middle of the tank at its own size.
		UserAquariumDecoData deco = allDecoDatas.FirstOrDefault(x => x.decoID == decoID && x.tankID == NOT_IN_TANK);
		if (deco != null)
		{
			deco.tankID = tankID;
			deco.position = new DecoVector3(UnityEngine.Vector3.zero);
			deco.scale = new DecoVector3(UnityEngine.Vector3.one);
			deco.onForward = false;
		}
		return deco;
	}

	public void SetBg(int tankID, int bgID)
	{
		// Every background currently in the tank is detached first, so a tank holds at most one.
		// If bgID has no free copy, the tank is left with none and GetBackgroundID falls back to
		// the default. If bgID was already in this tank, it is freed and then picked up again.
		allBgDatas.Where(x => x.tankID == tankID).ToList().ForEach(x => x.tankID = NOT_IN_TANK);
		UserAquariumBgData bg = allBgDatas.FirstOrDefault(x => x.bgID == bgID && x.tankID == NOT_IN_TANK);
		if (bg != null)
		{
			bg.tankID = tankID;
		}
	}

	public UserTankExpData GetExpData(int tankID)
	{
		// Throws KeyNotFoundException for a tank index that AddNewWaterTank never created.
		return boostDataDict[tankID];
	}

	private UserTankExpData InitTankData(int tankID, DateTime currentTime)
	{
		return new UserTankExpData { tankID = tankID, lastGetExpTime = currentTime };
	}

	public int GetInFishcount(int fishID)
	{
		return allFishDatas.Count(x => x.fishID == fishID && x.tankID != NOT_IN_TANK);
	}

	public int GetBackgroundID(int tankID)
	{
		UserAquariumBgData bg = allBgDatas.FirstOrDefault(x => x.tankID == tankID);
		// With no background assigned, the default key is returned, which GetBgFishCapacity maps
		// to the first raw background entry.
		return bg != null ? bg.bgID : DEFAULT_BACKGROUND_KEY;
	}

	public void SetToFinishedTutorial()
	{
		finishedTutorial = true;
	}

	public bool FinishedTutorial()
	{
		return finishedTutorial;
	}

	public int GetTotalBoughtFishCount()
	{
		// Counts every owned copy, placed or not.
		return allFishDatas.Count;
	}

	public int GetBoughtFishcount(int fishID)
	{
		return allFishDatas.Count(x => x.fishID == fishID);
	}

	internal int GetTotalBoughtDecoCount()
	{
		return allDecoDatas.Count;
	}

	public int GetInDecoCount(int decoID)
	{
		return allDecoDatas.Count(x => x.decoID == decoID && x.tankID != NOT_IN_TANK);
	}

	public int GetInDecoCountInTank(int decoID, int tankId)
	{
		return allDecoDatas.Count(x => x.decoID == decoID && x.tankID == tankId);
	}

	public int GetBoughtDecoCount(int decoID)
	{
		return allDecoDatas.Count(x => x.decoID == decoID);
	}

	public bool HasBoughtBackground(int bgID)
	{
		return allBgDatas.Any(x => x.bgID == bgID);
	}

	public bool BackgroundUsedNow(int bgID)
	{
		return allBgDatas.Any(x => x.bgID == bgID && x.tankID != NOT_IN_TANK);
	}

	internal void OutDecoFromTank(Guid id)
	{
		// Position and scale are left as they were; PutDecoToTank overwrites them on the next
		// placement.
		UserAquariumDecoData deco = allDecoDatas.FirstOrDefault(x => x.id == id);
		if (deco != null)
		{
			deco.tankID = NOT_IN_TANK;
		}
	}

	internal UserAquariumDecoData OutDecoFromTank(int decoId, int tankID)
	{
		// When several copies of this type sit in the tank, the first one in list order is
		// removed.
		UserAquariumDecoData deco = allDecoDatas.FirstOrDefault(x => x.decoID == decoId && x.tankID == tankID);
		if (deco != null)
		{
			OutDecoFromTank(deco.id);
		}
		return deco;
	}

	internal bool FishAddableInTank(int fishId)
	{
		// Only checks that a free copy exists, not whether the tank has room for it.
		return GetNotInTankFishCount(fishId) > 0;
	}

	internal bool FishOutableInTank(int tankId, int fishID)
	{
		return GetInTankFishCount(fishID, tankId) > 0;
	}

	internal bool DecoAddableInTank(int decoID)
	{
		return GetNoInTankDecoCount(decoID) > 0;
	}

	internal bool DecoOutableInTank(int tankID, int decoID)
	{
		return GetInDecoCountInTank(decoID, tankID) > 0;
	}

	private int GetInTankFishCount(int fishID, int tankID)
	{
		return allFishDatas.Count(x => x.fishID == fishID && x.tankID == tankID);
	}

	private int GetNotInTankFishCount(int fishId)
	{
		return allFishDatas.Count(x => x.fishID == fishId && x.tankID == NOT_IN_TANK);
	}

	private int GetNoInTankDecoCount(int decoID)
	{
		return allDecoDatas.Count(x => x.decoID == decoID && x.tankID == NOT_IN_TANK);
	}

	internal bool TrySkipTime(int tankID, DateTime currentTime)
	{
		// Pays the price shown (AquariumBooster.LockCurrentBuyPrice) in gear.
		if (Global.gear < AquariumBooster.CachedPrice)
		{
			return false;
		}
		// The price is deducted before the skip and only after the balance check has passed.
		Global.gear -= AquariumBooster.CachedPrice;
		ForceSkipTime(tankID, currentTime);
		return true;
	}

	internal void ForceSkipTime(int tankID, DateTime currentTime)
	{
		// The tank's fish count as SKIP_HOUR longer in the tank.
		foreach (UserAquariumFishData fish in allFishDatas.Where(x => x.tankID == tankID))
		{
			// Moving tankInDate back makes GetExpOnTimeSpan see a longer stay. Fish outside this
			// tank and EXP already banked in outFishExp are unaffected.
			fish.tankInDate = fish.tankInDate.AddHours(-AquariumData.SKIP_HOUR);
		}
	}

	internal bool TryGetExp(int tankID, DateTime currentTime)
	{
		UserTankExpData expData = GetExpData(tankID);
		// Below 1, nothing is collected or reset, so the time spent in the tank keeps accruing
		// toward the next attempt.
		int exp = expData.GetCurrentExp(currentTime);
		if (exp < 1)
		{
			return false;
		}
		AddExp(exp, currentTime);
		foreach (UserAquariumFishData fish in allFishDatas.Where(x => x.tankID == tankID))
		{
			// Restarting every fish's clock, together with clearing outFishExp and resetting the
			// record, makes the next collection start from currentTime, so the same time is not
			// paid twice.
			fish.tankInDate = currentTime;
		}
		expData.outFishExp = 0;
		expData.Done = false;
		expData.ResetToCurrTime(currentTime);
		return true;
	}

	public void AddExp(int expGetAmount, DateTime currentTime)
	{
		// Only Exp is stored; Level, progress and max-level status all follow from it.
		Exp += expGetAmount;
	}

	internal bool HasEnoughCapacityToPutFish(int tankID, int fishID)
	{
		// Example: fish already using 8 of a capacity of 10 plus a new fish needing 3 gives 11, so
		// the fish is refused.
		return GetCurrInFishCapacity(tankID) + AquariumRawData.FishRawDataDict[fishID].aqua_capacity <= GetTankCapacity(tankID);
	}

	internal bool HasEnoughCapacityToPutDeco(int tankID, int decoID)
	{
		return GetTankDecoDatas(tankID).Count < DecoCapacity;
	}

	internal bool HasEnoughFishCapacityToOutDeco(int tankID, int decoID)
	{
		// Removing the decoration lowers capacity by its fish_capacity. Example: capacity 12,
		// decoration 4 and fish using 9 gives 9 <= 8, which is false, so removal is blocked.
		return GetCurrInFishCapacity(tankID) <= GetTankCapacity(tankID) - AquariumRawData.DecoRawDataDict[decoID].fish_capacity;
	}

	internal bool HasEnoughFishCapacityToChangeBg(int tankID, int toBeChangedBgID)
	{
		// Swaps the current background's share for the new one's. Example: capacity 10 with
		// current background 6 and new background 4 gives 8, so fish using 9 block the change.
		return GetCurrInFishCapacity(tankID) <= GetTankCapacity(tankID) - GetBgFishCapacity(tankID) + AquariumRawData.BackgroundRawDataDict[toBeChangedBgID].fish_capacity;
	}

	private int GetCurrInFishCapacity(int tankID)
	{
		return allFishDatas.Where(x => x.tankID == tankID).Sum(x => AquariumRawData.FishRawDataDict[x.fishID].aqua_capacity);
	}

	private int GetBgFishCapacity(int tankID)
	{
		int bgID = GetBackgroundID(tankID);
		AquariumBackgroundRawData bg = bgID == DEFAULT_BACKGROUND_KEY ? AquariumRawData.BackgroundRawData.First() : AquariumRawData.BackgroundRawDataDict[bgID];
		return bg.fish_capacity;
	}

	/// <summary>
	/// The background's capacity and the water flow of the tank's decorations.
	/// </summary>
	internal int GetTankCapacity(int tankID)
	{
		return GetBgFishCapacity(tankID) + GetTankDecoDatas(tankID).Sum(x => AquariumRawData.DecoRawDataDict[x.decoID].fish_capacity);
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

	/// <summary>
	/// The only persisted source of level data; every derived property reads it.
	/// </summary>
	public int Exp;

	public int decoCapacityUpByLevelUp;

	/// <summary>
	/// Compared with Level in ExistsReward; this class sets it only in Init.
	/// </summary>
	public int rewardedLevel;

	public int rewardCount;

	/// <summary>
	/// HashSet keeps tank indexes unique, so adding the same index twice leaves one entry.
	/// </summary>
	public HashSet<int> tankIndexes;

	/// <summary>
	/// One entry per owned copy; tankID holds the tank index, or NOT_IN_TANK while unplaced.
	/// </summary>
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
