using UnityEngine;

/// <summary>
/// The player's live values during a dive.
/// </summary>
public static class ActiveProperty
{
    public class Stat
    {
        /// <summary>
        /// Seconds added to every consumable item's cooldown.
        /// </summary>
        public float consumablesCooldown;
    }

    public static Stat StatData { get; } = new Stat();

    /// <summary>
    /// Air left in the diver's tank; 0 when no tank is in the scene.
    /// </summary>
    public static float CurOxygen
    {
        get
        {
            Oxygen oxygen = Object.FindObjectOfType<Oxygen>();
            return oxygen != null ? oxygen.GetRemainingOxygen() : 0f;
        }
    }
}
