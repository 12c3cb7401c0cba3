/// <summary>
/// The player's currency-like consumables, read from the save: coins, gear (gems) and the removed ads.
/// </summary>
public class UserConsumableDataManager
{
    public static readonly UserConsumableDataManager Instance = new UserConsumableDataManager();

    /// <summary>
    /// The amount held; null when the player holds none.
    /// </summary>
    public int? FindByKey(ConsumeKey key)
    {
        int amount = 0;
        switch (key)
        {
            case ConsumeKey.Gem:
                amount = Global.gear;
                break;
            case ConsumeKey.Money:
                amount = Global.money;
                break;
            case ConsumeKey.RemoveAd:
                amount = Managers.data.player.GetFlag(PlayerData.Flag.PaymentRemovAd25cm) || Managers.data.player.GetFlag(PlayerData.Flag.PaymentRemovAd25cm1) ? 1 : 0;
                break;
        }
        return amount > 0 ? amount : (int?)null;
    }

    /// <summary>
    /// Money goes to the saved money, gems to the gear (kept with the server save).
    /// </summary>
    public static void IncreaseConsumable(ConsumeKey key, int amount)
    {
        switch (key)
        {
            case ConsumeKey.Money:
                Global.money += amount;
                DBManager.SetMoney(Global.money);
                break;
            case ConsumeKey.Gem:
                Global.gear += amount;
                Global.SaveServerData();
                break;
        }
    }
}
