/// <summary>
/// The currencies a price can be counted in.
/// </summary>
public enum Local
{
    Gem,
    Gold
}
