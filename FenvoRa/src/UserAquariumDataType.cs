/// <summary>
/// The state a user aquarium row is saved with.
/// </summary>
public enum UserAquariumDataType
{
    IS_ACQUIRED = 1
}
