using UnityEngine;

/// <summary>
/// The aquarium scene object handed to the AquariumSceneState handlers.
/// </summary>
public class AquariumScene : MonoBehaviour
{
}
