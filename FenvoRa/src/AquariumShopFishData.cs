/*
 * Keeps the fish shop rows in two static collections and recomputes each row's owned count and
 * slot count from collection data. UpdateDatas must run after Datas is filled; Addable reads
 * inFishCount and Outable reads boughtFishCount, both set there. Outable also asks the guild
 * manager about the given tank.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AquariumShopFishData
{
    public static List<AquariumShopFishData> Datas = new List<AquariumShopFishData>();
    public static Dictionary<int, AquariumShopFishData> Dictionary = new Dictionary<int, AquariumShopFishData>();
    public int fishId;
    public E.FishSize fishSize;
    public Sprite fishSprite;
    public Material fishMat;
    public int fishNameKey;
    public int fishPrice;
    public int inFishCount;
    public int boughtFishCount;
    public int exp;
    public int fishCapacity;
    public bool buyable;

    public bool Addable() => buyable && inFishCount != 0;
    public bool Outable(int tankID) => boughtFishCount != 0 && !GameManager.Instance.GuildManager.CompareGuildFish(tankID);
    public static void UpdateDatas()
    {
        // Gathers the nonzero use counts of every fish collection entry; sorting them largest
        // first gives a ranking to place each row against.
        var shopFishes = CollectionManager.Instance.dicCollectionsInfo.Where(x => x.Value.collectionType == E.CollectionType.Fish && x.Value.useCount != 0).Select(x => x.Value.useCount);
        var ordered = shopFishes.OrderByDescending(x => x).ToList();
        foreach (var shopFishData in Datas)
        {
            var findBought = CollectionManager.Instance.GetCollectionData(shopFishData.fishId);
            shopFishData.boughtFishCount = findBought != null ? findBought.useCount : 0;

            // inFishCount becomes one plus the first rank whose count is at or below this row's
            // bought count; e.g. ordered 5,3,2 with bought 3 stops at index 1, giving 2. If no
            // count is that low, it stays 0.
            var findIndex = -1;
            for (var i = 0; i < ordered.Count; i++)
            {
                if (ordered[i] <= shopFishData.boughtFishCount)
                {
                    findIndex = i;
                    break;
                }
            }
            shopFishData.inFishCount = findIndex == -1 ? 0 : findIndex + 1;
        }
    }
}
