using System.Collections.Generic;

public class AquariumShopBgData
{
	static AquariumShopBgData()
	{
		Datas = new List<AquariumShopBgData>();
		Dictionary = new Dictionary<int, AquariumShopBgData>();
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
	/// A bought background not in use can be set; the one in use can be taken out.
	/// </summary>
	public bool Putable
	{
		get
		{
			return bought && !useNow;
		}
	}

	public bool Outable
	{
		get
		{
			return useNow;
		}
	}

	/// <summary>
	/// Refreshes the shop entries in Datas and Dictionary, taking sprites from the given container.
	/// The first row is the default background every tank has.
	/// </summary>
	public static void UpdateDatas(AquariumSpriteContainer spriteContainer)
	{
		UserAquariumData user = UserAquariumData.Instance;
		int currBgID = user.GetBackgroundID(AquariumManager.Instance.CurrentWatertankIndex);
		int defaultID = AquariumRawData.BackgroundRawData[0].id;
		Datas.Clear();
		Dictionary.Clear();
		foreach (AquariumBackgroundRawData raw in AquariumRawData.BackgroundRawData)
		{
			bool bought = raw.id == defaultID || user.HasBoughtBackground(raw.id);
			AquariumShopBgData data = new AquariumShopBgData { bgId = raw.id, bgSprite = spriteContainer.GetSprite(raw.bg_thumbnail), bgCircularThumbnailSprite = spriteContainer.GetSprite(raw.circular_thumbnail), nameKey = raw.name, descKey = raw.bg_desc, fishCapacity = raw.fish_capacity, bought = bought, buyable = !bought, useNow = currBgID == raw.id || (currBgID == UserAquariumData.DEFAULT_BACKGROUND_KEY && raw.id == defaultID), costType = raw.cost_type, price = raw.cost_value };
			Datas.Add(data);
			Dictionary[raw.id] = data;
		}
	}
}
