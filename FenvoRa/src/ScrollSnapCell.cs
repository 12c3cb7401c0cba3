/// <summary>
/// A cell's data a scroll snap lists.
/// </summary>
public interface ScrollSnapCell
{
}
