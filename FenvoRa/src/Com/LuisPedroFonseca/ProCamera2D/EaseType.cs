using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    /// <summary>
    /// EaseInOut is zero and so the default; reordering changes stored integer values.
    /// </summary>
    public enum EaseType
    {
        EaseInOut,              // Easing equation function for ease in and out.
        EaseOut,                // Easing equation function for ease out (decelerating).
        EaseIn,                 // Easing equation function for ease in (accelerating).
        Linear					// Linear tweening.
    }
}
