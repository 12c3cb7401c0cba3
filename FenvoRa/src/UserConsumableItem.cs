/*
 * Stores per-item consumable counts in PlayerPrefs, with each write clamped to 0–30 and saved
 * immediately. Every read goes back to PlayerPrefs and refreshes a static dictionary, so
 * AllItemDic only holds the items read so far, with their values as of their last read. The bulk
 * helpers loop over every enum value from Bait up to, but not including, Max.
 */
using System.Collections.Generic;
using static E;
using UnityEngine;

public static class UserConsumableItem
{
    public static Dictionary<ConsumableItem, int> AllItemDic => _consumeableItemDic;
    static Dictionary<ConsumableItem,int> _consumeableItemDic;

    public const int MAX_ITEM_COUNT = 30;
    private const int MIN_ITEM_COUNT = 2;
    
    /// <summary>
    /// Counts are kept per item in PlayerPrefs ("ConsumableItem_" + item); the dictionary holds the
    /// last read.
    /// </summary>
    public static bool HasAdWatchableCount(ConsumableItem itemType)
    {
        // An item counts as ad-watchable only while the player holds fewer than 2 of it, which
        // means 0 or 1.
        return GetItemCount(itemType) < MIN_ITEM_COUNT;
    }

    public static bool CountExceeded(ConsumableItem itemType)
    {
        return GetItemCount(itemType) >= MAX_ITEM_COUNT;
    }

    public static int GetItemCount(ConsumableItem itemType)
    {
        // The dictionary is created lazily on the first read. SetItemCount does not touch it, so
        // it stays stale until the next read of that item.
        if (_consumeableItemDic == null)
            _consumeableItemDic = new Dictionary<ConsumableItem, int>();
        _consumeableItemDic[itemType] = PlayerPrefs.GetInt("ConsumableItem_" + itemType, 0);
        return _consumeableItemDic[itemType];
    }

    public static void AddItemCount(ConsumableItem itemType, int addCount)
    {
        // Because SetItemCount clamps the sum, adding 5 to 28 stores 30, and adding -3 to 1 stores
        // 0.
        SetItemCount(itemType, GetItemCount(itemType) + addCount);
    }

    public static bool HasItem(ConsumableItem itemType)
    {
        return GetItemCount(itemType) > 0;
    }

    public static bool HasAnyItem()
    {
        for (ConsumableItem item = ConsumableItem.Bait; item < ConsumableItem.Max; item++)
        {
            if (HasItem(item))
                return true;
        }
        return false;
    }

    public static void AddAllType(int addCount)
    {
        for (ConsumableItem item = ConsumableItem.Bait; item < ConsumableItem.Max; item++)
            AddItemCount(item, addCount);
    }

    public static void SetItemCount(ConsumableItem itemType, int count)
    {
        PlayerPrefs.SetInt("ConsumableItem_" + itemType, Mathf.Clamp(count, 0, MAX_ITEM_COUNT));
        // Saving on every write makes a bulk helper such as AddAllType flush PlayerPrefs once per
        // item.
        PlayerPrefs.Save();
    }

    public static void ResetUserItemCount() 
    {
        for (ConsumableItem item = ConsumableItem.Bait; item < ConsumableItem.Max; item++)
            SetItemCount(item, 0);
    }
}
