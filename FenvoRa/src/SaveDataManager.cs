using System.Collections.Generic;

/// <summary>
/// Counts of the saved collection and catches the collection goal adds up.
/// </summary>
public static class SaveDataManager
{
	public class CountSet : HashSet<int>
	{
		public int GetCount() => Count;
	}

	public class FishSaveData
	{
		public CountSet highLevelFishCatch = new CountSet();
		public CountSet provisionFishCatch = new CountSet();
		public CountSet water2FishCatch = new CountSet();
		public CountSet water3FishCatch = new CountSet();
	}

	public static CountSet collectionSaveData
	{
		get
		{
			var set = new CountSet();
			set.UnionWith(ChapterDataManager.GetCatchedFishIds());
			return set;
		}
	}

	public static FishSaveData fishSaveData = new FishSaveData();
}
