using System.Collections.Generic;
using UnityEngine;

public class AquariumShopDecoData
{
	public static List<AquariumShopDecoData> Datas;

	public static Dictionary<int, AquariumShopDecoData> Dictionary;

	public int decoID;

	public int nameKey;

	public Sprite thumbnailSprite;

	public int fishCapacity;

	/// <summary>
	/// inCount counts copies placed in a tank and boughtCount counts copies owned.
	/// </summary>
	public int boughtCount;

	public int inCount;

	public int price;

	public int category;

	public AquariumObjCostType costType;

	public bool buyable;

	/// <summary>
	/// Both checks take a tank id because capacity and placement differ per tank; the bodies shown
	/// always return false.
	/// </summary>
	public bool Addable(int tankID)
	{
		return false;
	}

	public bool Outable(int tankID)
	{
		return false;
	}

	public static void UpdateDatas(AquariumSpriteContainer spriteContainer)
	{
	}

	static AquariumShopDecoData()
	{
	}

	public int id => decoID;

	public string image => thumbnailSprite != null ? thumbnailSprite.name : null;

	/// <summary>
	/// The fish capacity the decoration's water flow gives.
	/// </summary>
	public int flowProductivityFish => fishCapacity;
}
