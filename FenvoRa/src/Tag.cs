/// <summary>
/// GameObject tag names compared with GameObject.tag.
/// </summary>
public static class Tag
{
    public const string Fish = "Fish";
    public const string Trash = "Trash";
}
