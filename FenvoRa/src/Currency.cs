/// <summary>
/// A kind of money the player earns in the dive; Gold goes to the dive's earnings, which the
/// result adds to the game's money (Global.money).
/// </summary>
public class Currency
{
    public static readonly Currency Gold = new Currency();

    public void Earn(int amount)
    {
        GameManager.instance.character.statHandler.Gold += amount;
        UIManager.instance.moneyText.text = GameManager.instance.character.statHandler.Gold.ToString();
    }
}
