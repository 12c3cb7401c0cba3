/// <summary>
/// The wind blowing the worms sideways; its sign is the direction.
/// </summary>
public static class Wind
{
    public static float WindPower;
}
