/// <summary>
/// The home angler's fishing round now running; a cast of an earlier round is dropped.
/// </summary>
public class iskProduct
{
    static iskProduct _instance;
    public static iskProduct instance { get { return _instance ?? (_instance = new iskProduct()); } }

    public int round
    {
        get { return MyUtill.CurrentRound; }
    }
}
