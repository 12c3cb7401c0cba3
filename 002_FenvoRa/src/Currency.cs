/// <summary>
/// A kind of money the player earns in the dive; Gold is the game's money (Global.money).
/// </summary>
public class Currency
{
    public static readonly Currency Gold = new Currency();

    public void Earn(int amount)
    {
        Global.money += amount;
    }
}
