/// <summary>
/// Aquarium shop values: the fish capacity a bought decoration adds.
/// </summary>
public static class AquariumShopManager
{
    public const int BUY_FISH_CAPACITY = 1;
}
