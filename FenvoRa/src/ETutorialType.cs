/// <summary>
/// NEW is the only member, with value 0.
/// </summary>
public enum ETutorialType
{
    NEW
}
