/// <summary>
/// Names the three leaderboards, followed by NONE with value 3.
/// </summary>
public enum RankType
{
    HowBigAFishDidYouCatch,
    HowManyFishDidYouCatch,
    HowMuchMoneyDidYouMake,
    NONE
}
