using System.Collections.Generic;

/// <summary>
/// The store's consumable items (bait, battery, net) and what the player holds of one kind.
/// </summary>
public static class ConsumeableItem
{
    public enum ItemType
    {
        Bait,
        Battery,
        Net
    }

    public class Item
    {
        public ItemType type;
        public int count;
        public bool isOwn { get { return count > 0; } }
    }

    public class ItemList
    {
        public Item mainItem;
        public List<Item> items = new List<Item>();
    }
}
