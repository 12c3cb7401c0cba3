/// <summary>
/// Tracks which aquarium parts a scenario (tutorial) waits for have been set up.
/// </summary>
public class InitializeThingsRelatedWithScenario
{
    public static InitializeThingsRelatedWithScenario Instance { get; } = new InitializeThingsRelatedWithScenario();

    public bool AquariumLevelRewardScrollInited { get; private set; }

    public void OnAquariumLevelRewardScrollInited()
    {
        AquariumLevelRewardScrollInited = true;
    }
}
