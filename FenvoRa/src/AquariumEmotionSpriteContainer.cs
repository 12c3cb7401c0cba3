using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fish talk boxes' emotion sprites.
/// </summary>
public class AquariumEmotionSpriteContainer : MonoBehaviour
{
    [SerializeField]
    private List<Sprite> _sprites;

    /// <summary>
    /// The sprite named emotion_(emotion); one not in the list is loaded by name.
    /// </summary>
    public Sprite GetSprite(AquariumFishEmotion emotion)
    {
        string name = "emotion_" + emotion;
        return _sprites?.Find(x => x != null && x.name == name) ?? ResourceManager.GetSprite(name);
    }
}
