using System.Linq;
using UnityEngine;

/// <summary>
/// The aquarium level rewards, one per AquaLevelTable row in level order.
/// </summary>
public class LevelRewardTable : MonoBehaviour
{
    public LevelRewardData[] LevelRewardDataList
    {
        get
        {
            if (!AquariumRawData.Loaded)
            {
                AquariumRawData.Load();
            }
            return AquariumRawData.LevelRawDatas.Select(x => new LevelRewardData { rewardType = x.reward_type, rewardText = AquariumLevelRawData.GetRewardText(x.reward_type, x.reward_value) }).ToArray();
        }
    }
}
