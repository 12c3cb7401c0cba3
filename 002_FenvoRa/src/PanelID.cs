public enum PanelID
{
    UIMail
}
