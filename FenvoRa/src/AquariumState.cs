/// <summary>
/// none is its only value, 0.
/// </summary>
public enum AquariumState
{
    none
}
