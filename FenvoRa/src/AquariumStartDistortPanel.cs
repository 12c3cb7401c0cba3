using UnityEngine;

/// <summary>
/// The distortion shown while the aquarium fades in.
/// </summary>
public class AquariumStartDistortPanel : MonoBehaviour
{
}
