/// <summary>
/// Achievement counters the money and gear counters raise.
/// </summary>
public enum eCreDataType
{
    totalMoney8,
    totalGear8
}
