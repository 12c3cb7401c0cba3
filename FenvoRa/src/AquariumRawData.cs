/*
 * Reads the aquarium tables through DBManager into static lists, then builds id-keyed dictionaries
 * and a set of decoration categories for lookup. Level rows also get a running experience total.
 * Every property stays null until Load runs, and Loaded turns true only at its end.
 */
using System.Collections.Generic;
using System.Linq;

public static class AquariumRawData
{
	public static List<AquariumFishRawData> FishRawDatas { get; private set; }

	public static List<AquariumDecoRawData> DecoRawDatas { get; private set; }

	public static List<AquariumBackgroundRawData> BackgroundRawData { get; private set; }

	public static List<AquariumBoostRawData> BoostRawDatas { get; private set; }

	public static List<AquariumLevelRawData> LevelRawDatas { get; private set; }

	public static List<AquariumWaterTankOpenData> TankOpenDatas { get; private set; }

	public static HashSet<int> DecoCategories { get; private set; }

	public static void Load()
	{
		FishRawDatas = DBManager.LoadAquariumFishRawDatas();
		BackgroundRawData = DBManager.LoadAquariumBgRawDatas();
		DecoRawDatas = DBManager.LoadAquariumDecoRawDatas();
		DecoRawDataDict = DecoRawDatas.ToDictionary(x => x.id);
		DecoCategories = new HashSet<int>(DecoRawDatas.Select(x => x.category));
		BoostRawDatas = DBManager.LoadAquaBoostDatas();
		LevelRawDatas = DBManager.LoadAquaLevelDatas();
		// The total follows list order, so each row holds the sum of its own and all earlier
		// require_exp values: 100 then 150 gives requireTotalExp 100 and 250.
		int totalExp = 0;
		foreach (AquariumLevelRawData levelData in LevelRawDatas)
		{
			totalExp += levelData.require_exp;
			levelData.requireTotalExp = totalExp;
		}
		FishRawDataDict = FishRawDatas.ToDictionary(x => x.id);
		BackgroundRawDataDict = BackgroundRawData.ToDictionary(x => x.id);
		// ToDictionary throws on a repeated key, so each table needs unique ids, and levels must
		// be unique.
		LevelRawDataDict = LevelRawDatas.ToDictionary(x => x.level);
		// If any earlier step throws, Loaded stays false.
		Loaded = true;
	}

	public static Dictionary<int, AquariumFishRawData> FishRawDataDict { get; private set; }

	public static Dictionary<int, AquariumDecoRawData> DecoRawDataDict { get; private set; }

	public static Dictionary<int, AquariumBackgroundRawData> BackgroundRawDataDict { get; private set; }

	public static Dictionary<int, AquariumLevelRawData> LevelRawDataDict { get; private set; }

	public static bool Loaded { get; private set; }
}
