using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;

/// <summary>
/// Runtime view of the user's tanks, built from saved user data and the prefab and sprite
/// containers.
/// </summary>
public class AquariumData
{
	public WaterTankData GetTankData(int tankID)
	{
		return null;
	}

	public WaterTankData GetFirstTankData()
	{
		return null;
	}

	public IEnumerable<WaterTankSelectData> GetWaterTankSelectData()
	{
		return null;
	}

	/// <summary>
	/// Decorations and backgrounds each take both a prefab container and a sprite container, so all
	/// four must be assigned.
	/// </summary>
	public static AquariumData GetAquariumData(UserAquariumData userData, AquariumPrefabContainer decoPrefabContainer, AquariumSpriteContainer backgroundThumbnailContainer, AquariumPrefabContainer backgroundPrefabContainer, AquariumSpriteContainer decoMainSpriteContainer)
	{
		return null;
	}

	internal AquariumStatusPanelData GetStatusData(int tankID)
	{
		return default(AquariumStatusPanelData);
	}

	internal void AddFish(AquariumFishData fishData, int tankID)
	{
	}

	internal void AddDeco(AquariumDecoData decoData, int tankID)
	{
	}

	/// <summary>
	/// Two overloads remove a decoration, one by its Guid and one by its data.
	/// </summary>
	internal void OutDeco(Guid id, int tankID)
	{
	}

	public void OutDeco(AquariumDecoData decoData, int tankID)
	{
	}

	internal void OutFish(Guid id, int tankID)
	{
	}

	public void AddWaterTankData(UserAquariumData userData, AquariumPrefabContainer decoPrefabContainer, AquariumSpriteContainer backgroundThumbnailContainer, AquariumPrefabContainer backgroundPrefabContainer, AquariumSpriteContainer decoMainSpriteContainer, int tankID)
	{
	}

	/// <summary>
	/// The argument is a tank ID looked up in waterTankDatas.
	/// </summary>
	internal bool ExistsTank(int nextIndex)
	{
		return default(bool);
	}

	internal bool ExistsReward()
	{
		return default(bool);
	}

	/// <summary>
	/// Shared tuning values for the whole mode.
	/// </summary>
	public const int OPEN_DAY = 25;

	public const int SKIP_HOUR = 1;

	public const int DEFAULT_DECO_CAPACITY = 50;

	/// <summary>
	/// MAX_LEVEL is 50, the same number as DEFAULT_DECO_CAPACITY, but the two are separate
	/// settings.
	/// </summary>
	public const int MAX_LEVEL = 50;

	/// <summary>
	/// Keyed by tank ID, so each ID maps to a single tank.
	/// </summary>
	private Dictionary<int, WaterTankData> waterTankDatas;
}
