using UnityEngine;

/// <summary>
/// Registers the main projectile (the player diving) while it is active, so the stage background
/// can have its shadow follow it.
/// </summary>
public class ProjectileResisterMain : MonoBehaviour
{
    public static Transform ProjectileTransform;

    void OnEnable()
    {
        ProjectileTransform = transform;
    }

    void OnDisable()
    {
        if (ProjectileTransform == transform)
        {
            ProjectileTransform = null;
        }
    }
}
