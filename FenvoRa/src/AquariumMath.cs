/// <summary>
/// Tank formulas: a day's EXP from the tank's fish capacity, and the gear cost of skipped hours.
/// </summary>
public static class AquariumMath
{
    public static int GetExp(int fishCapacity)
    {
        return fishCapacity * 24;
    }

    public static int GetCost(int hours)
    {
        return hours;
    }
}
