using UnityEngine;

/// <summary>
/// Builds the dive's gear objects and keeps the counts of the current play season.
/// </summary>
public static class GameLoader
{
    public class Season
    {
        public int shootingCount;
        public int commandCount;
    }

    public static Season CurrentSeason { get; } = new Season();

    /// <summary>
    /// Takes a harpoon object from the pool and sets it up with the gun's info and the given demand.
    /// </summary>
    public static Harpoon CreateHarpoon(HarpoonGun.Info info, float demand)
    {
        GameObject obj = ResourceManager.CreatePoolObject("Harpoon");
        Harpoon harpoon = obj.AddComponentIfMiss<Harpoon>();

        info.demand = demand;
        harpoon.info = info;

        Material harpoonMaterial = harpoon.spriteRenderer != null ? harpoon.spriteRenderer.material : null;
        Material ropeMaterial = harpoon.rope != null && harpoon.rope.lineRenderer != null ? harpoon.rope.lineRenderer.material : null;
        harpoon.Init(info, ResourceManager.GetSprite(info.arrow_filename), harpoonMaterial, ropeMaterial);

        return harpoon;
    }
}
