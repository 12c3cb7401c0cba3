/// <summary>
/// Shop filter value; as a struct it is copied on assignment, so edits to a copy never reach the
/// original.
/// </summary>
public struct AquariumShopFilter
{
    public int category;
    public bool acquireOnly;
}
