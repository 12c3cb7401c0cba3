public enum DetectionType
{
    RedDot
}
