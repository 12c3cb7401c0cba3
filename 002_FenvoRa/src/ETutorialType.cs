public enum ETutorialType
{
    NEW
}
