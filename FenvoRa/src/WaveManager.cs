/// <summary>
/// The sea of the coming dive: the stage select sets it before the Ingame scene loads.
/// </summary>
public static class WaveManager
{
    public static bool DeepSea;
}
