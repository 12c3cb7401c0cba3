using UnityEngine;

/// <summary>
/// Looks up a tank's data by id in the aquarium now shown.
/// </summary>
public class WaterTankTable : MonoBehaviour
{
    public WaterTankData GetDataByID(int tankID)
    {
        return DataManager.DataContainer.aquariumData.GetTankData(tankID);
    }
}
