using DG.Tweening;
using UnityEngine;

/// <summary>
/// Spawns the minion fish for the boss fight. MakeElectricEel takes how many to spawn.
/// </summary>
public class LeviathanFishFactory : MonoBehaviour
{
    public void MakeElectricEel(int count)
    {
    }
}
