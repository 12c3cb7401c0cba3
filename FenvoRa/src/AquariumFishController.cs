using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A fish swimming in the aquarium.
/// </summary>
public class AquariumFishController : MonoBehaviour
{
    public string GetUserFishPositionJsonString()
    {
        return JsonConvert.SerializeObject(new DecoVector3(transform.position));
    }
}
