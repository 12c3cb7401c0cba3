/// <summary>
/// Prefabs the UI takes from the pool by name.
/// </summary>
public enum ConfigPrefabs
{
    POPUP_PURCHASE,
}
