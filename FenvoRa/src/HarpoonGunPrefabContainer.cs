/*
 * Holds the four harpoon gun prefabs behind a static Instance set in Awake, where a later Awake
 * replaces an earlier one. GetHarpoonGun maps index 0 to 3 to the default, gatling, gatling Mk2
 * and rocket prefabs and returns the prefab's HarpoonGun component, or null for any other index.
 */
using UnityEngine;

public class HarpoonGunPrefabContainer : MonoBehaviour
{
    public static HarpoonGunPrefabContainer Instance { get; private set; }

    [SerializeField] private GameObject _defaultHarpoonGun;
    [SerializeField] private GameObject _gatlingHarpoonGun;
    [SerializeField] private GameObject _gatlingHarpoonGunMk2;
    [SerializeField] private GameObject _rocketHarpoonGun;

    private void Awake()
    {
        Instance = this;
    }

    public HarpoonGun GetHarpoonGun(int harpoonGunIndex)
    {
        switch (harpoonGunIndex)
        {
            case 0: return _defaultHarpoonGun.GetComponent<HarpoonGun>();
            case 1: return _gatlingHarpoonGun.GetComponent<HarpoonGun>();
            case 2: return _gatlingHarpoonGunMk2.GetComponent<HarpoonGun>();
            case 3: return _rocketHarpoonGun.GetComponent<HarpoonGun>();
        }
        return null;
    }
}
