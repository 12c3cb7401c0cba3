/*
 * Lists the two currencies an aquarium object's price can use.
 */
using UnityEngine;

public enum AquariumObjCostType
{
    Money = 0,
    Gear  = 1,
}
