using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// What one store product gives (a row of the bundled "StoreRewardItem" table): coins, gear and a
/// player flag such as the removed ads.
/// </summary>
public class StoreRewardItem
{
    public string id;

    public int money;

    public int gear;

    public string flag;

    public double price;

    /// <summary>
    /// Set for products paid through the first payment channel; null for the others.
    /// </summary>
    public string SettlementType;

    public void SendReward()
    {
        Global.money += money;
        DBManager.SetMoney(Global.money);
        Global.gear += gear;
        if (!string.IsNullOrEmpty(flag))
            Managers.data.player.SetFlag((PlayerData.Flag)System.Enum.Parse(typeof(PlayerData.Flag), flag), true);
        Managers.data.player.Save();
        Global.SaveServerData(E.SaveType.User);
        MyUtill.Log("[iap] reward " + id + ": money " + money + " gear " + gear + (string.IsNullOrEmpty(flag) ? "" : " " + flag));
    }

    /// <summary>
    /// The store's price when it reported one, else the table's; the table keeps the last one.
    /// </summary>
    public double GetPriceAndSetPrice(double storePrice)
    {
        if (storePrice > 0.0)
            price = storePrice;
        return price;
    }

    public Dictionary<string, object> CreateSeparatedIapValueList()
    {
        return new Dictionary<string, object>
        {
            { "money", money },
            { "gear", gear },
            { "price", price.ToString(CultureInfo.InvariantCulture) },
        };
    }
}
