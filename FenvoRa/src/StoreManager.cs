/*
 * Reads store prices and gear values from the gear table in DataManager, keyed by a level or an
 * id, through one shared StoreManager component. The instance property creates that component on
 * demand under GameManager's object, and Instance also covers the case with no GameManager. Each
 * getter indexes gear_data.dic directly, so an unknown key throws KeyNotFoundException.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour
{
    static StoreManager _instance;

    public static StoreManager instance
    {
        get
        {
            if(_instance == null)
            {
                var gameManager = GameManager.instance;
                var go = new GameObject(nameof(StoreManager));
                go.transform.SetParent(gameManager.transform);
                _instance = go.AddComponent<StoreManager>();
            }
            return _instance;
        }
    }

    public int GetPrice_Airtank(int level)
    {       
        return DataManager.instance.gear_data.dic[level].Airtank_Price;
    }

    public int GetGear_Airtank(int level)
    {
        return DataManager.instance.gear_data.dic[level].Airtank_Value;
    }

    public int GetPrice_HarpoonPurchase(int id)
    {
        return DataManager.instance.gear_data.dic[id].Harpoon_Price;
    }

    public int GetGear_HarpoonPurchase(int id)
    {
        return (int)DataManager.instance.gear_data.dic[id].Harpoon_Value;
    }

    public int GetGear_HarpoonUpgrade(int id)
    {
        return (int)DataManager.instance.gear_data.dic[id].HarpoonUpgrade_Value;
    }

    /// <summary>
    /// The base upgrade price plus the gain times the level, truncated. Base 100, gain 25.5 and
    /// level 3 give 100 + 76 = 176.
    /// </summary>
    public int GetPrice_HarpoonUpgrade(int id, int level)
    {
        return DataManager.instance.gear_data.dic[id].HarpoonUpgrade_Price + (int)(DataManager.instance.gear_data.dic[id].HarpoonUpgrade_Gain * level);
    }

    public int GetPrice_Bait(int count)
    {
        // The unit price comes from the gear row at the user's current bait gear level and is
        // multiplied by count. Net and Battery follow the same pattern with their own levels.
        return DataManager.instance.gear_data.dic[DataManager.instance.userData.gearLv_Bait].Bait_Price * count;
    }

    public int GetPrice_Net(int count)
    {
        return DataManager.instance.gear_data.dic[DataManager.instance.userData.gearLv_Net].Net_Price * count;
    }

    public int GetPrice_Battery(int count)
    {
        return DataManager.instance.gear_data.dic[DataManager.instance.userData.gearLv_Battery].Battery_Price * count;
    }

    public int GetPrice_ShipUpgrade(int id)
    {
        return DataManager.instance.gear_data.dic[id].ShipUpgrade_Price;
    }

    public int GetGear_ShipUpgrade(int id)
    {
        return DataManager.instance.gear_data.dic[id].ShipUpgrade_Value;
    }

    // Outside the game (no GameManager to hold it) the store stands on its own object.
    public static StoreManager Instance
    {
        get
        {
            if (_instance == null && GameManager.instance == null)
                _instance = new GameObject(nameof(StoreManager)).AddComponent<StoreManager>();
            return instance;
        }
    }

    // Set while a purchase is under way, so a sign-in failure does not sign out in the middle of it.
    public bool isBusy;
}
