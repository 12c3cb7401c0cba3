/// <summary>
/// Totals shown on the stage info button: how many fishes and seeds exist to be collected.
/// </summary>
public static class StageInfoBtnView
{
    // The collection holds fish only.
    public const int NumberOfTotalExistingSeeds = 0;

    public static int NumberOfTotalExistingFishes
    {
        get { return Global.TotalCollectionStage; }
    }
}
