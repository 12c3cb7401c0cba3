using UnityEngine;

/// <summary>
/// The light over the fish: a light bomb in use switches it to the second-fish light.
/// </summary>
public class AquariumLightController : MonoBehaviour
{
    public enum LightType
    {
        Default,
        SecondFish
    }

    private static AquariumLightController _instance;
    public static AquariumLightController instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AquariumLightController>();
                if (_instance == null)
                    _instance = new GameObject("AquariumLightController").AddComponent<AquariumLightController>();
            }
            return _instance;
        }
    }

    public LightType lightType = LightType.Default;

    [SerializeField]
    private GameObject _secondFishLight;

    /// <summary>
    /// Sets the light from the items the player has selected.
    /// </summary>
    public void CheckEffect()
    {
        lightType = PlayerData.selectedConsumableItem.Exist(E.ConsumableItem.LightBomb) ? LightType.SecondFish : LightType.Default;

        if (_secondFishLight != null)
            _secondFishLight.SetActive(lightType == LightType.SecondFish);
    }
}
