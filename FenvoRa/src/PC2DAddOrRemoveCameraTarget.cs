/// <summary>
/// Says whether a camera target is being added or removed.
/// </summary>
public enum PC2DAddOrRemoveCameraTarget
{
    Add,
    Remove
}
