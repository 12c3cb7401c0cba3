/// <summary>
/// Shared price formulas.
/// </summary>
public static class FormulaBase
{
    public static int ApproximateFloorToInt(float value)
    {
        return value.ApproximateFloorToInt();
    }

    /// <summary>
    /// The cost of one unit of the currency; gear and coins are both counted one to one here.
    /// </summary>
    public static int GetCostBasedOnResUkey(Local resource)
    {
        return 1;
    }
}
