using System.Collections.Generic;

public class AquariumShopBgData
{
	static AquariumShopBgData()
	{
	}

	public static List<AquariumShopBgData> Datas;

	public static Dictionary<int, AquariumShopBgData> Dictionary;

	public int bgId;

	public global::UnityEngine.Sprite bgSprite;

	public global::UnityEngine.Sprite bgCircularThumbnailSprite;

	public int nameKey;

	public int descKey;

	public int fishCapacity;

	public bool bought;

	public bool buyable;

	public bool useNow;

	public AquariumObjCostType costType;

	public int price;

	/// <summary>
	/// Shown getters always return false, so placing and removing a background is never allowed
	/// here.
	/// </summary>
	public bool Putable
	{
		get
		{
			return false;
		}
	}

	public bool Outable
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// Refreshes the shop entries in Datas and Dictionary, taking sprites from the given container;
	/// the body shown is empty.
	/// </summary>
	public static void UpdateDatas(AquariumSpriteContainer spriteContainer)
	{
	}
}
