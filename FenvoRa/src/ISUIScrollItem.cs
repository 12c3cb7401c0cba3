/// <summary>
/// Contract for a scroll list item that shows the data passed to it.
/// </summary>
public interface ISUIScrollItem
{
    void DisplayItem(ISUIScrollData data);
}
