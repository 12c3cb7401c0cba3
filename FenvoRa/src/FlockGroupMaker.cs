using UnityEngine;

/// <summary>
/// Groups the aquarium's fish into flocks.
/// </summary>
public class FlockGroupMaker : MonoBehaviour
{
}
