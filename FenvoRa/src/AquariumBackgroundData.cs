/*
 * Turns one background table row into what a tank shows at runtime. The constructor picks the row,
 * reads its fish capacity, and resolves the row's thumbnail and object keys through the given
 * sprite and prefab containers.
 */
using System.Linq;
using UnityEngine;

public class AquariumBackgroundData {
    public Sprite thumbnailSprite;

    public GameObject prefab;

    public int capacity;

    public Color lerpColor;

    /// <summary>
    /// Reads capacity on each access, so any later change to capacity shows here too.
    /// </summary>
    public int baseEnvCapacity => capacity;

    /// <summary>
    /// The tank's background by its AquaBgTable id; the default key takes the first row.
    /// </summary>
    public AquariumBackgroundData(int tankID, E.Aquarium bgID, AquariumSpriteContainer spriteContainer, AquariumPrefabContainer prefabContainer)
    {
        AquariumBackgroundRawData raw = (int)bgID == UserAquariumData.DEFAULT_BACKGROUND_KEY ? AquariumRawData.BackgroundRawData.First() : AquariumRawData.BackgroundRawDataDict[(int)bgID];
        capacity = raw.fish_capacity;
        thumbnailSprite = spriteContainer.GetSprite(raw.bg_thumbnail);
        prefab = prefabContainer.GetPrefab(raw.bg_object);
        // Always white here, whatever bg_color the row holds.
        lerpColor = Color.white;
    }
}
