using DG.Tweening;
using UnityEngine;

/// <summary>
/// Spawns the minion fish for the boss fight. MakeElectricEel takes how many to spawn.
/// </summary>
public class LeviathanFishFactory : MonoBehaviour
{
    public void MakeElectricEel(int count)
    {
        // They come in from both sides in turn.
        for (int i = 0; i < count; i++)
        {
            float side = i % 2 == 0 ? 1f : -1f;
            FishFactory.Instance.MakeFish(NyantlantisController.EEL_ID, new Vector2(side * 7f, Random.Range(-4f, 1.5f)));
        }
    }
}
