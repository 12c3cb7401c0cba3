/// <summary>
/// Stage contents that open with a story.
/// </summary>
public enum StageContent
{
    AFTER_ENDING,
}
