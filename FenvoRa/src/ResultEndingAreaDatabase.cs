/// <summary>
/// Which result the Result scene shows: a dive's (Normal) or the ending's after the credits.
/// </summary>
public class ResultEndingAreaDatabase
{
    public enum EndingArea
    {
        Normal,
        Ending
    }

    private static ResultEndingAreaDatabase _instance;
    public static ResultEndingAreaDatabase Instance
    {
        get
        {
            if (_instance == null)
                _instance = new ResultEndingAreaDatabase();
            return _instance;
        }
    }

    public EndingArea endingArea = EndingArea.Normal;

    public EndingArea GetEndingArea()
    {
        return endingArea;
    }
}
