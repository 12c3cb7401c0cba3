/// <summary>
/// The aquarium tutorial's step; START lets the manage popup collect EXP.
/// </summary>
public enum TutorialAquariumStep
{
    START
}
