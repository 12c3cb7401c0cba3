/// <summary>
/// The data of one cell of an SUILoopScroll; each cell type casts it to its own data class.
/// </summary>
public interface ISUIScrollData
{
}
