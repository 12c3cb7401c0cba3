/*
 * Sets the harpoon gun level cap at 20 and holds a shared static table of gun info keyed by int.
 */
using System.Collections.Generic;

public class HarpoonGunData
{
    public const int MAX_LEVEL = 20;
    public static Dictionary<int, HarpoonGun.Info> Dictionary;
}
