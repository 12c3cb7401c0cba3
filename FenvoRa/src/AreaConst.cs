/// <summary>
/// The water the creatures move in during a dive (the same area as MapManager's): below the diver,
/// across the view.
/// </summary>
public static class AreaConst
{
    public const float MIN_X_ANI_GAME = -6f;
    public const float MAX_X_ANI_GAME = 6f;
    public const float MIN_Y_ANI_GAME = -4f;
    public const float MAX_Y_ANI_GAME = 1.5f;
}
