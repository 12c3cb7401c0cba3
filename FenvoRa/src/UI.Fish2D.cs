namespace UI
{
    /// <summary>
    /// Fish drawn in 2D; GetFishType is the fish type of the fish file of that name.
    /// </summary>
    public static class Fish2D
    {
        public static E.FishType GetFishType(string filename)
        {
            foreach (Fish.Info info in Global.fishInfoList)
            {
                if (info.filename == filename)
                    return info.type;
            }
            return default;
        }
    }
}
