/*
 * Keeps the loaded rows of the SQLite CostumeTable in memory, indexed by costumeType cast to
 * CostumeType. AddData fills the index and list, keeping the first row for each type. Lookups
 * return null or false before any load or for an unknown type.
 */
using System.Collections.Generic;
using static E;

[SQLite.Table("CostumeTable")]
public class UserCostumeData
{
	private static Dictionary<CostumeType, UserCostumeData> _dictionary;

	public static List<UserCostumeData> AllList;

	public int costumeType;

	public bool bought;

	public bool inIsland;

	public static UserCostumeData Get(CostumeType cType)
	{
		if (_dictionary == null) 
		{ 
			return null; 
		}
	
		if (!_dictionary.ContainsKey(cType)) 
			return null; 
		
		return _dictionary[cType];
	}

	public static bool BoughtCostume(CostumeType cType)
	{
		if (_dictionary == null) 
		{ 
			return false; 
		}
	
		if (!_dictionary.ContainsKey(cType)) 
			return false; 
		
		return _dictionary[cType].bought;
	}

	public static void AddCostume(CostumeType cType)
	{
		// The type must already be loaded, since Get returns null otherwise.
		Get(cType).bought = true;
	}

	public static void ClearData()
	{
		if (_dictionary != null)
		{
			// The containers are cleared rather than set to null, so the next AddData reuses them.
			_dictionary.Clear();
		}
		if (AllList != null)
		{
			AllList.Clear();
		}
	}

	public static void AddData(UserCostumeData newData)
	{
		if (_dictionary == null)
		{
			_dictionary = new Dictionary<CostumeType, UserCostumeData>();
		}
		if (AllList == null)
		{
			AllList = new List<UserCostumeData>();
		}

		if (!_dictionary.ContainsKey((CostumeType)newData.costumeType))
		{
			_dictionary.Add((CostumeType)newData.costumeType, newData);
			AllList.Add(newData);
		}
	}

	internal static bool InIsland(CostumeType type)
	{
		if (_dictionary == null) { return false; }
	
		if (!_dictionary.ContainsKey(type)) return false; 
		
		return _dictionary[type].inIsland;	
	}

	internal static bool SetIslandStatus(CostumeType type, bool value)
	{
		if (_dictionary == null) { return false; }
	
		if (!_dictionary.ContainsKey(type)) return false; 
		
		// The method returns false when no row exists, so callers can tell whether the change was
		// applied.
		_dictionary[type].inIsland = value;
		
		return true;	
	}

	public int dataKey;

	public int is_acquired;

	public int is_equipped;

	public int is_new;

	public int animation;

	public int enabled;
}
