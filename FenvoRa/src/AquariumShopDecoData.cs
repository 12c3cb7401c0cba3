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
	/// Both checks take a tank id because capacity and placement differ per tank.
	/// </summary>
	public bool Addable(int tankID)
	{
		return UserAquariumData.Instance.DecoAddableInTank(decoID) && UserAquariumData.Instance.HasEnoughCapacityToPutDeco(tankID, decoID);
	}

	public bool Outable(int tankID)
	{
		return UserAquariumData.Instance.DecoOutableInTank(tankID, decoID);
	}

	/// <summary>
	/// One entry per AquaDecoTable row with the user's counts; limit_buy copies can be bought (0: no limit).
	/// </summary>
	public static void UpdateDatas(AquariumSpriteContainer spriteContainer)
	{
		UserAquariumData user = UserAquariumData.Instance;
		Datas.Clear();
		Dictionary.Clear();
		foreach (AquariumDecoRawData raw in AquariumRawData.DecoRawDatas)
		{
			AquariumShopDecoData data = new AquariumShopDecoData { decoID = raw.id, nameKey = raw.name, thumbnailSprite = spriteContainer.GetSprite(raw.thumbnail_image), fishCapacity = raw.fish_capacity, boughtCount = user.GetBoughtDecoCount(raw.id), inCount = user.GetInDecoCount(raw.id), price = raw.cost_value, category = raw.category, costType = raw.cost_type };
			data.buyable = raw.limit_buy == 0 || data.boughtCount < raw.limit_buy;
			Datas.Add(data);
			Dictionary[raw.id] = data;
		}
	}

	static AquariumShopDecoData()
	{
		Datas = new List<AquariumShopDecoData>();
		Dictionary = new Dictionary<int, AquariumShopDecoData>();
	}

	public int id => decoID;

	public string image => thumbnailSprite != null ? thumbnailSprite.name : null;

	/// <summary>
	/// The fish capacity the decoration's water flow gives.
	/// </summary>
	public int flowProductivityFish => fishCapacity;
}
