/*
 * Lists the rounding choices for auto scaling: none, floor, ceiling or round.
 */
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public enum AutoScaleMode
    {
        None,
        Floor,
        Ceil,
        Round
    }
}
