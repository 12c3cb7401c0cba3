/// <summary>
/// Keeps when the last time-out reward was given; sent and loaded with the fishing time.
/// </summary>
public class TimeOutRewardPalette
{
    private static TimeOutRewardPalette _instance;
    public static TimeOutRewardPalette instance
    {
        get
        {
            if (_instance == null)
                _instance = new TimeOutRewardPalette();
            return _instance;
        }
    }

    public string LastLancisDatetime;
}
