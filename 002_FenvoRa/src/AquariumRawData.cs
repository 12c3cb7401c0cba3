using System.Collections.Generic;

/// <summary>
/// Static tables for the aquarium, filled by Load; until Loaded is true every list, set and
/// dictionary here may be null.
/// </summary>
public static class AquariumRawData
{
	public static List<AquariumFishRawData> FishRawDatas { get; private set; }

	public static List<AquariumDecoRawData> DecoRawDatas { get; private set; }

	public static List<AquariumBackgroundRawData> BackgroundRawData { get; private set; }

	public static List<AquariumBoostRawData> BoostRawDatas { get; private set; }

	public static List<AquariumLevelRawData> LevelRawDatas { get; private set; }

	public static List<AquariumWaterTankOpenData> TankOpenDatas { get; private set; }

	public static HashSet<int> DecoCategories { get; private set; }

	/// <summary>
	/// The body shown is empty, so calling it sets no table and leaves Loaded false.
	/// </summary>
	public static void Load()
	{
	}

	/// <summary>
	/// Dictionaries key rows by id for lookup; a missing id throws on the indexer, so use
	/// TryGetValue.
	/// </summary>
	public static Dictionary<int, AquariumFishRawData> FishRawDataDict { get; private set; }

	public static Dictionary<int, AquariumDecoRawData> DecoRawDataDict { get; private set; }

	public static Dictionary<int, AquariumBackgroundRawData> BackgroundRawDataDict { get; private set; }

	public static Dictionary<int, AquariumLevelRawData> LevelRawDataDict { get; private set; }

	public static bool Loaded { get; private set; }
}
