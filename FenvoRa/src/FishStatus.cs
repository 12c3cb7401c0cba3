/// <summary>
/// The mood of a caught fish in the angler's talk.
/// </summary>
public enum FishStatus
{
    Default
}
