/// <summary>
/// String constants used as shared keys for named features.
/// </summary>
public static class ConstantSet
{
    public const string LEVIATHAN = "Leviathan";
    public const string COSTUME   = "Costume";

    public const string DREAM_STAGE = "DreamStage";
}
