/*
 * Builds an in-memory model of the aquarium from saved user data. GetAquariumData makes one
 * WaterTankData per saved tank index and gives each its background, fish and decos by looking them
 * up in raw data tables and sprite or prefab containers. After that, the per-tank methods forward
 * fish and deco adds and removals to the matching WaterTankData by tank ID. Level and EXP are
 * copied into tankLevel and tankExp at build time, while status level, progress and reward checks
 * read the kept user data directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DG.Tweening;

public class AquariumData
{
	public WaterTankData GetTankData(int tankID)
	{
		// An ID with no tank throws KeyNotFoundException, as do the other indexer lookups here;
		// ExistsTank can check first.
		return waterTankDatas[tankID];
	}

	public WaterTankData GetFirstTankData()
	{
		// Gives the first tank in dictionary enumeration order, and throws
		// InvalidOperationException if no tank was added.
		return waterTankDatas.Values.First();
	}

	public IEnumerable<WaterTankSelectData> GetWaterTankSelectData()
	{
		// Every tank is reported as open, with its background thumbnail.
		return waterTankDatas.Values.Select(x => new WaterTankSelectData { tankID = x.tankID, bgSprite = x.backgroundData.thumbnailSprite, open = true });
	}

	public static AquariumData GetAquariumData(UserAquariumData userData, AquariumPrefabContainer decoPrefabContainer, AquariumSpriteContainer backgroundThumbnailContainer, AquariumPrefabContainer backgroundPrefabContainer, AquariumSpriteContainer decoMainSpriteContainer)
	{
		AquariumData data = new AquariumData { waterTankDatas = new Dictionary<int, WaterTankData>(), _userData = userData, tankLevel = userData.Level, tankExp = userData.Exp };
		foreach (int tankID in userData.tankIndexes)
		{
			data.AddWaterTankData(userData, decoPrefabContainer, backgroundThumbnailContainer, backgroundPrefabContainer, decoMainSpriteContainer, tankID);
		}
		return data;
	}

	internal AquariumStatusPanelData GetStatusData(int tankID)
	{
		WaterTankData tank = waterTankDatas[tankID];
		return new AquariumStatusPanelData { fishAmount = tank.CurrFishCount, fishCapacity = tank.MaxFishCapacity, decoAmount = tank.CurrDecoCount, decoCapacity = tank.MaxDecoCapacity, level = _userData.Level, progress = _userData.ExpProgress };
	}

	internal void AddFish(AquariumFishData fishData, int tankID)
	{
		waterTankDatas[tankID].AddFish(fishData);
	}

	internal void AddDeco(AquariumDecoData decoData, int tankID)
	{
		waterTankDatas[tankID].AddDeco(decoData);
	}

	internal void OutDeco(Guid id, int tankID)
	{
		waterTankDatas[tankID].OutDeco(id);
	}

	public void OutDeco(AquariumDecoData decoData, int tankID)
	{
		waterTankDatas[tankID].OutDeco(decoData);
	}

	internal void OutFish(Guid id, int tankID)
	{
		waterTankDatas[tankID].OutFish(id);
	}

	public void AddWaterTankData(UserAquariumData userData, AquariumPrefabContainer decoPrefabContainer, AquariumSpriteContainer backgroundThumbnailContainer, AquariumPrefabContainer backgroundPrefabContainer, AquariumSpriteContainer decoMainSpriteContainer, int tankID)
	{
		WaterTankData tank = new WaterTankData(tankID);
		tank.SetBg(userData.GetBackgroundID(tankID), backgroundThumbnailContainer, backgroundPrefabContainer);
		// The tank is stored before its contents are added, and re-adding an existing ID replaces
		// the old tank.
		waterTankDatas[tankID] = tank;
		foreach (UserAquariumFishData fish in userData.allFishDatas.Where(x => x.tankID == tankID))
		{
			// A fish whose fishID is missing from FishRawDataDict throws here and stops the build.
			tank.AddFish(new AquariumFishData(fish.id, AquariumRawData.FishRawDataDict[fish.fishID].fishInfo));
		}
		foreach (UserAquariumDecoData deco in userData.GetTankDecoDatas(tankID))
		{
			AquariumDecoRawData raw = AquariumRawData.DecoRawDataDict[deco.decoID];
			// Each deco starts with useCount 1 and gets its prefab and thumbnail sprite from the
			// containers by the raw data's names.
			tank.AddDeco(new AquariumDecoData(deco.id, deco.decoID, raw.fish_capacity, raw.category) { position = deco.position, scale = deco.scale, onForward = deco.onForward, prefab = decoPrefabContainer.GetPrefab(raw.object_name), mainSprite = decoMainSpriteContainer.GetSprite(raw.thumbnail_image), touchSound = raw.touch_sound, tankID = tankID, useCount = 1 });
		}
	}

	internal bool ExistsTank(int nextIndex)
	{
		return waterTankDatas.ContainsKey(nextIndex);
	}

	internal bool ExistsReward()
	{
		// Passes the current time from TimeManager, so the answer can change between calls.
		return _userData.ExistsReward(TimeManager.Now);
	}

	public const int OPEN_DAY = 25;

	public const int SKIP_HOUR = 1;

	public const int DEFAULT_DECO_CAPACITY = 50;

	public const int MAX_LEVEL = 50;

	private Dictionary<int, WaterTankData> waterTankDatas;

	private UserAquariumData _userData;

	public int tankLevel;

	public int tankExp;

	/// <summary>
	/// When the shown tank's EXP gathering time (AquariumBooster) ends.
	/// </summary>
	public DateTime nextExpTime;

	public TutorialAquariumStep tutorialStep = TutorialAquariumStep.START;

	public TankLevelData LevelData = new TankLevelData();

	/// <summary>
	/// The shown tank's EXP ready to collect.
	/// </summary>
	public class TankLevelData
	{
		public int rewardExp;
	}
}
