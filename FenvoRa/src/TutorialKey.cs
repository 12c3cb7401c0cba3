/// <summary>
/// Tutorials checked by key.
/// </summary>
public enum TutorialKey
{
    Fishing
}
