using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Watches a harpoon against the water surface: before each shot its colliders are switched on
/// again, and touching the surface (tag "Water") throws a splash.
/// </summary>
public class HookOnTheWater : MonoBehaviour
{
    private const string WATER_TAG = "Water";

    private readonly List<Collider2D> _colliders = new List<Collider2D>();

    public bool isOnTheWater { get; private set; }

    public void SetupColliders()
    {
        _colliders.Clear();
        _colliders.AddRange(GetComponentsInChildren<Collider2D>(true));
        foreach (Collider2D col in _colliders)
            col.enabled = true;

        isOnTheWater = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (isOnTheWater || other.gameObject.tag.Equals(WATER_TAG) == false)
            return;

        isOnTheWater = true;
        new EffectManager("WaterSplash")
            .SetPosition(transform.position)
            .Spawn();
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals(WATER_TAG))
            isOnTheWater = false;
    }
}
