namespace gol
{
    /// <summary>
    /// The ad network's ids of the game's ad places.
    /// </summary>
    public static class Constants
    {
        public static string GetAdPlaceUID(E.AdPlace adPlace)
        {
            return "fenvora_" + adPlace.ToString().ToLowerInvariant();
        }
    }
}
