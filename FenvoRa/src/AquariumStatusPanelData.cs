/// <summary>
/// Plain counts, capacities, level and progress for an aquarium status panel.
/// </summary>
public struct AquariumStatusPanelData
{
    public int fishAmount;
    public int fishCapacity;
    public int decoAmount;
    public int decoCapacity;
    public int level;
    public float progress;
}
