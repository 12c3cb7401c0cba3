using System.Collections.Generic;

/// <summary>
/// An upgrade track of the store (air tank, harpoon): its levels and the level reached.
/// </summary>
public class UpgradeElement
{
    public class LevelInfo
    {
        // Shown level, 1 for the first; the price is what the next level costs, -1 when not bought.
        public int index;
        public int price;
        public string explanation;
    }

    public List<LevelInfo> levelInfos = new List<LevelInfo>();
    public int currentLevel;

    public LevelInfo GetCurrentLevelInfo()
    {
        return levelInfos[currentLevel];
    }
}
