using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fish talk boxes' emotion sprites.
/// </summary>
public class AquariumEmotionSpriteContainer : MonoBehaviour
{
    [SerializeField]
    private List<Sprite> _sprites;
}
