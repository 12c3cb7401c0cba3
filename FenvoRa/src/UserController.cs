using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace I.Restart
{
    /// <summary>
    /// The store-side user operations: balances, air tank, harpoons, consumables, worm box and
    /// ship. Money and the air tank are kept in the save table, harpoon levels in the harpoon
    /// table, the harpoons owned and equipped, the ship and the consumable counts in PlayerPrefs.
    /// </summary>
    public class UserController : MonoBehaviour
    {
        /// <summary>
        /// Air tank levels run 0 to 2; at 2 no upgrade is offered.
        /// </summary>
        public const int MAX_AIRTANK_LEVEL = 2;

        private static UserController _instance;
        public static UserController instance
        {
            get
            {
                // Only searched for, never created, so this is null while no UserController
                // exists; Awake also sets it.
                if (_instance == null)
                    _instance = FindObjectOfType<UserController>();
                return _instance;
            }
        }

        public int currentSurvivalCount;
        public int currentGoldCrit;
        public int extraGoldController;
        public ShipState shipInfo = new ShipState();

        private void Awake()
        {
            _instance = this;
            Global.currentHarpoonId = PlayerPrefs.GetInt("Harpoon", 0);
            // -1 means no ship has been bought (see ShipState.IsBought).
            Global.currentShipId = PlayerPrefs.GetInt("Ship", -1);
            Global.airTankLevel = DataManager.instance.saveData.harpoonAirLevel;
        }

        public void SetExtraGoldController(int value, bool isSave)
        {
            extraGoldController = value;
        }

        public int GetUserGold()
        {
            return Global.money;
        }

        public bool IsEnoughMoney(int price)
        {
            return Global.money >= price;
        }

        /// <summary>
        /// Every purchase passes through here: memory, local database, then a server save. The
        /// balance is not checked here; callers check it.
        /// </summary>
        private static void Pay(int price)
        {
            Global.money -= price;
            DBManager.SetMoney(Global.money);
            Global.SaveServerData();
        }

        public void C_GetRewardInstantly(int amount)
        {
            Global.money += amount;
            DBManager.SetMoney(Global.money);
            Global.SaveServerData();
        }

        private static string Text(int id)
        {
            return Global.localization.GetLocalizedText(id, Global.language);
        }

        // Air tank: levels 0 to MAX_AIRTANK_LEVEL; a level's price is what the next one costs.
        public UpgradeElement GetCurrentAirtankUpgradeElement()
        {
            UpgradeElement element = new UpgradeElement { currentLevel = Global.airTankLevel };
            // Entries for levels 0, 1 and 2. Entry i's price is the cost of going from i to i+1,
            // so the top entry's price is 0. Texts 110 to 112.
            for (int i = 0; i <= MAX_AIRTANK_LEVEL; i++)
            {
                int price = i < MAX_AIRTANK_LEVEL ? StoreManager.instance.GetPrice_Airtank(i) : 0;
                element.levelInfos.Add(new UpgradeElement.LevelInfo { index = i + 1, price = price, explanation = string.Format(Text(110 + i), StoreManager.instance.GetGear_Airtank(i)) });
            }
            return element;
        }

        public AirtankTank.Info GetCurrentAirtankInfo()
        {
            int level = Global.airTankLevel;
            // The name is text 100 + level, so level 2 reads text 102; the sprite index equals the
            // level.
            return new AirtankTank.Info { level = level, spriteIndex = level, name = Text(100 + level), value = StoreManager.instance.GetGear_Airtank(level) };
        }

        public bool Check_UpgradeAirtank()
        {
            // At the top level the price is never looked up, because the level check fails first.
            return Global.airTankLevel < MAX_AIRTANK_LEVEL && IsEnoughMoney(StoreManager.instance.GetPrice_Airtank(Global.airTankLevel));
        }

        public void UpgradeAirtank()
        {
            // Checked again so a direct call can neither overspend nor pass the top level.
            if (!Check_UpgradeAirtank())
                return;
            // The price is taken at the current level, before the level rises.
            Pay(StoreManager.instance.GetPrice_Airtank(Global.airTankLevel));
            Global.airTankLevel++;
            DataManager.instance.userData.gearLv_Airtank = Global.airTankLevel;
            DBManager.SetAirtankLevel(Global.airTankLevel);
        }

        // Harpoons
        public HarpoonGun.Info GetCurrentHarpoon()
        {
            return DataManager.instance.dicHarpoonInfo[Global.currentHarpoonId];
        }

        public List<HarpoonGun.Info> GetOwnHarpoonInfo()
        {
            // Owned ids are a comma list in PlayerPrefs, "0" when nothing is stored, so harpoon 0
            // counts as owned from the start. An entry that is not a number makes int.Parse throw.
            List<int> owned = PlayerPrefs.GetString("HarpoonOwned", "0").Split(',').Select(int.Parse).ToList();
            return DataManager.instance.dicHarpoonInfo.Values.Where(x => owned.Contains(x.id)).ToList();
        }

        public UpgradeElement GetCurrentHarpoonUpgradeElement()
        {
            HarpoonGun.Info info = GetCurrentHarpoon();
            UpgradeElement element = new UpgradeElement { currentLevel = info.level };
            // At least one entry, even for an empty level list. With 4 levels: entries 1 to 4,
            // priced for levels 0, 1 and 2, and 0 for the last.
            int count = Mathf.Max(1, info.list.Count);
            for (int i = 0; i < count; i++)
            {
                int price = i < count - 1 ? StoreManager.instance.GetPrice_HarpoonUpgrade(info.id, i) : 0;
                element.levelInfos.Add(new UpgradeElement.LevelInfo { index = i + 1, price = price, explanation = string.Format(Text(12), i + 1, count) });
            }
            return element;
        }

        public bool Check_UpgradeHarpoon()
        {
            UpgradeElement element = GetCurrentHarpoonUpgradeElement();
            // With 4 entries, levels 0 to 2 can still rise and level 3 cannot.
            return element.currentLevel + 1 < element.levelInfos.Count && IsEnoughMoney(element.GetCurrentLevelInfo().price);
        }

        public void UpgradeHarpoon()
        {
            if (!Check_UpgradeHarpoon())
                return;
            HarpoonGun.Info info = GetCurrentHarpoon();
            // Paid at the price of the level being left; the stats then come from the new level's
            // entry in list.
            Pay(StoreManager.instance.GetPrice_HarpoonUpgrade(info.id, info.level));
            info.level++;
            info.point = info.list[info.level].power;
            info.speed = info.list[info.level].speed;
            info.critical = info.list[info.level].critical;
            DataManager.instance.dicHarpoonInfo[info.id] = info;
            DBManager.SaveHarpoonStatus();
        }

        /// <summary>
        /// The harpoon at this place of the store's list: equipped when owned, else bought first
        /// when the money is enough.
        /// </summary>
        public void SetHarpoonEquip(int index)
        {
            // index is a position among the ids sorted ascending, the order SceneTable builds the
            // store's harpoon buttons in; an index past the end throws.
            int id = DataManager.instance.dicHarpoonInfo.Keys.OrderBy(x => x).ElementAt(index);
            if (!GetOwnHarpoonInfo().Exists(x => x.id == id))
            {
                int price = StoreManager.instance.GetPrice_HarpoonPurchase(id);
                if (!IsEnoughMoney(price))
                    return;
                Pay(price);
                // Appended after paying, e.g. "0" becomes "0,3".
                PlayerPrefs.SetString("HarpoonOwned", PlayerPrefs.GetString("HarpoonOwned", "0") + "," + id);
            }
            // Reached only for an owned or just-bought harpoon; short money returns above.
            Global.currentHarpoonId = id;
            PlayerPrefs.SetInt("Harpoon", id);
            PlayerPrefs.Save();
        }

        // Consumables: one bought a tap, up to UserConsumableItem.MAX_ITEM_COUNT.
        private void AddItem(E.ConsumableItem item, int price)
        {
            // Nothing is paid or added at the cap or when money is short.
            if (UserConsumableItem.CountExceeded(item) || !IsEnoughMoney(price))
                return;
            Pay(price);
            UserConsumableItem.AddItemCount(item, 1);
        }

        public void AddBait()
        {
            AddItem(E.ConsumableItem.Bait, StoreManager.instance.GetPrice_Bait(1));
        }

        public void AddBattery()
        {
            AddItem(E.ConsumableItem.Battery, StoreManager.instance.GetPrice_Battery(1));
        }

        public void AddNet()
        {
            AddItem(E.ConsumableItem.Net, StoreManager.instance.GetPrice_Net(1));
        }

        public ConsumeableItem.ItemList GetConsumeableItemList(ConsumeableItem.ItemType type)
        {
            // Any type other than Bait or Battery maps to Net.
            E.ConsumableItem item = type == ConsumeableItem.ItemType.Bait ? E.ConsumableItem.Bait : type == ConsumeableItem.ItemType.Battery ? E.ConsumableItem.Battery : E.ConsumableItem.Net;
            ConsumeableItem.ItemList list = new ConsumeableItem.ItemList { mainItem = new ConsumeableItem.Item { type = type, count = UserConsumableItem.GetItemCount(item) } };
            list.items.Add(list.mainItem);
            return list;
        }

        public WormboxInfo GetCurrentWormboxInfo()
        {
            return new WormboxInfo { capacity = UserConsumableItem.MAX_ITEM_COUNT };
        }

        public bool Check_UpgradeShip()
        {
            ShipInfo info = shipInfo.GetInfo();
            // Unbought, only the buy price matters; bought, the level must also be below the last.
            return (!shipInfo.IsBought || info.level < shipInfo.shipInfoList.Count - 1) && IsEnoughMoney(info.price);
        }

        /// <summary>
        /// The ship: not bought while the saved level is -1; a level's price is what buying or the
        /// next level costs.
        /// </summary>
        public class ShipState
        {
            public List<ShipInfo> shipInfoList
            {
                get
                {
                    List<ShipInfo> list = new List<ShipInfo>();
                    // Rebuilt on each read. Levels 0 to maxLevel - 1; names are texts 120 + level,
                    // descriptions 130 + level.
                    for (int i = 0; i < ShipInfo.maxLevel; i++)
                        list.Add(new ShipInfo { level = i, price = StoreManager.instance.GetPrice_ShipUpgrade(i), value = StoreManager.instance.GetGear_ShipUpgrade(i), name = Text(120 + i), explanation = Text(130 + i) });
                    return list;
                }
            }

            public bool IsBought { get { return Global.currentShipId >= 0; } }

            public ShipInfo GetInfo()
            {
                // Before purchase (-1) this reads entry 0, the buy price.
                return shipInfoList[Mathf.Max(0, Global.currentShipId)];
            }

            public void BuyShip()
            {
                // Buying pays entry 0's price and saves level 0.
                Pay(GetInfo().price);
                Save(0);
            }

            public void UpgradeShipLevel()
            {
                // Callers pass Check_UpgradeShip first: this pays and moves up one without
                // checking money or the top level.
                Pay(GetInfo().price);
                Save(Global.currentShipId + 1);
            }

            /// <summary>
            /// Global, PlayerPrefs and disk are updated together.
            /// </summary>
            private static void Save(int level)
            {
                Global.currentShipId = level;
                PlayerPrefs.SetInt("Ship", level);
                PlayerPrefs.Save();
            }
        }
    }
}
