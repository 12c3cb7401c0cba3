using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Each aquarium fish's EXP rate, by fish id, from the aquarium's raw tables.
/// </summary>
public class FishDataHolder
{
    public class Data
    {
        public float BasePerHour;
        public float MixingFactor = 1f;
    }

    private static FishDataHolder _instance;
    public static FishDataHolder Instance
    {
        get
        {
            if (_instance == null)
            {
                // Loads the raw tables only if nothing has loaded them yet.
                if (!AquariumRawData.Loaded)
                {
                    AquariumRawData.Load();
                }
                // Built once; a repeated fish id makes ToDictionary throw. MixingFactor keeps its
                // default of 1.
                _instance = new FishDataHolder { data = AquariumRawData.FishRawDatas.ToDictionary(x => x.id, x => new Data { BasePerHour = x.aqua_exp_per_hour }) };
            }
            return _instance;
        }
    }

    public Dictionary<int, Data> data;
}
