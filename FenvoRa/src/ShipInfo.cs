/// <summary>
/// One level of the ship as the store sells it.
/// </summary>
public class ShipInfo
{
    public static int maxLevel = 4;

    public int level;
    public int price;
    public int value;
    public string name;
    public string explanation;
}
