using UnityEngine;

/// <summary>
/// A worm slot of the worm box; empty slots show no worm.
/// </summary>
public class UIButton_Sea_Wormbox : MonoBehaviour
{
    public bool isEmpty = true;
    public WormParticle wormParticle;
}
