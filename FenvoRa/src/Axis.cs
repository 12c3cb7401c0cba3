/// <summary>
/// A world axis. X, Y and Z are 0, 1 and 2.
/// </summary>
public enum Axis
{
    X,
    Y,
    Z,
}
