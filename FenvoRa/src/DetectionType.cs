/// <summary>
/// RedDot is the only kind, so its value is 0.
/// </summary>
public enum DetectionType
{
    RedDot
}
