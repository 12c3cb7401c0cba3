/// <summary>
/// Where a progress bar's marker is drawn: its sorting layer and order.
/// </summary>
public class DetectionSpawnOption
{
    public DetectionType type;
    public string sortingLayerName;
    public ProgressBarManager.CanvasSortingOrder sortOrder;
}
