/// <summary>
/// One aquarium level's reward as the level reward list shows it.
/// </summary>
public class LevelRewardData
{
    public AquariumLevelRewardType rewardType;
    public string rewardText;
}
