/// <summary>
/// UIMail is the only panel id, with value 0.
/// </summary>
public enum PanelID
{
    UIMail
}
