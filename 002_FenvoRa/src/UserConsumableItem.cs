using System.Collections.Generic;
using static E;
using UnityEngine;

public static class UserConsumableItem
{
    /// <summary>
    /// Exposes the live dictionary itself, so callers that edit it change the stored counts.
    /// </summary>
    public static Dictionary<ConsumableItem, int> AllItemDic => _consumeableItemDic;
    static Dictionary<ConsumableItem,int> _consumeableItemDic;

    /// <summary>
    /// Public upper bound on a single item's count; the lower bound below stays private.
    /// </summary>
    public const int MAX_ITEM_COUNT = 30;
    private const int MIN_ITEM_COUNT = 2;
    
    /// <summary>
    /// Each check here returns false and each count returns 0 in the shown bodies.
    /// </summary>
    public static bool HasAdWatchableCount(ConsumableItem itemType)
    {
        return false;
    }

    public static bool CountExceeded(ConsumableItem itemType)
    {
        return false;
    }

    public static int GetItemCount(ConsumableItem itemType)
    {
        return 0;
    }

    public static void AddItemCount(ConsumableItem itemType, int addCount)
    {
    }

    public static bool HasItem(ConsumableItem itemType)
    {
        return false;
    }

    public static bool HasAnyItem()
    {
        return false;
    }

    public static void AddAllType(int addCount)
    {
    }

    public static void SetItemCount(ConsumableItem itemType, int count)
    {
    }

    public static void ResetUserItemCount() 
    {
    }
}
