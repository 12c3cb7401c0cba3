/// <summary>
/// The player's currency-like consumables.
/// </summary>
public enum ConsumeKey
{
    Gem,
    Money,
    RemoveAd,
}
