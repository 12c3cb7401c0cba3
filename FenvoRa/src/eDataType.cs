/// <summary>
/// Events sent through EventManager.
/// </summary>
public enum eDataType
{
    Scale
}
