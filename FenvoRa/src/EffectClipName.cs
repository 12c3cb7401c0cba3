/// <summary>
/// Named sound effects (the clip "Sound/se/<name>").
/// </summary>
public enum EffectClipName
{
    TigerCostume
}
