public enum AquariumState
{
    none
}
