using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's state: consumable items in the inventory, the items picked for the dive and the
/// tutorials finished.
/// </summary>
public class PlayerData
{
    public class Inventory
    {
        public int GetConsumableItemCount(E.ConsumableItem type)
        {
            return UserConsumableItem.GetItemCount(type);
        }

        public void UseConsumableItem(E.ConsumableItem type)
        {
            if (GetConsumableItemCount(type) > 0)
                UserConsumableItem.AddItemCount(type, -1);
        }
    }

    public class SelectedItems
    {
        private readonly List<E.ConsumableItem> _items = new List<E.ConsumableItem>();

        public void Add(E.ConsumableItem type)
        {
            _items.Add(type);
        }

        public bool Exist(E.ConsumableItem type)
        {
            return _items.Contains(type);
        }
    }

    /// <summary>
    /// Finished tutorials, kept in PlayerPrefs as "True" or "False".
    /// </summary>
    public class TutorialStatus
    {
        private const string KEY = "TutorialCompleteStatus_";

        public string Get(E.TutorialStatus status)
        {
            return PlayerPrefs.GetString(KEY + status, bool.FalseString);
        }
    }

    public static Inventory Inven { get; } = new Inventory();

    public static SelectedItems selectedConsumableItem { get; } = new SelectedItems();

    public static TutorialStatus TutorialCompleteStatus { get; } = new TutorialStatus();

    /// <summary>
    /// Whether the signed-in account is dormant (left idle so long its offline balance was cleared).
    /// </summary>
    public bool DormantUser;

    /// <summary>
    /// The level of the fishing the catch was made at.
    /// </summary>
    public int FishingLevel;

    /// <summary>
    /// Records a catch at this fishing level: the fish counts as collected in the angler's save.
    /// </summary>
    public void CatchFish(LCFish fish, int fishingLevel, PlayerData data, bool save)
    {
        data.FishingLevel = fishingLevel;
        var saved = MyUtill.SaveObject.fish;
        int index = saved.Fish_ID.IndexOf(fish.id);
        if (index >= 0)
            saved.Fish_Collection[index] = true;
        if (save)
            MyUtill.SaveObject.FishSave();
    }
}
