/// <summary>
/// Number of continues taken.
/// </summary>
public static class ContinueCount
{
    public static int count;
}
