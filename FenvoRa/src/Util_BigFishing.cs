/// <summary>
/// The big-catch bonus of the home angler: the successes in the bonus now running.
/// </summary>
public static class Util_BigFishing
{
    public static int successCnt;
}
