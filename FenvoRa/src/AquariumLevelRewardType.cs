/*
 * Lists the kinds of level reward; several names are aliases of the same value.
 */
using Newtonsoft.Json;

public enum AquariumLevelRewardType
{
    /// <summary>
    /// Coin follows Tutorial's -1 and becomes 0, so Deco is 2, DecoCapacityUp 3, AddWatertank 4 and
    /// Icy 5.
    /// </summary>
    Tutorial = -1,
    Coin, //코인
    Gear, //기어
    Deco, //장식물
    DecoCapacityUp,
    AddWatertank, 
    /// <summary>
    /// These aliases share values: DecoSpotBonus equals DecoCapacityUp (3), Aquarium equals
    /// AddWatertank (4), DecoSpot equals Deco (2).
    /// </summary>
    DecoSpotBonus = DecoCapacityUp,
    Aquarium = AddWatertank,
    DecoSpot = Deco,
    Icy = AddWatertank + 1,
}
