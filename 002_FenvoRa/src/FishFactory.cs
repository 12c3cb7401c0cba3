using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the fish of a dive. KingSizeStage is the last stage whose king-size fish can appear.
/// </summary>
public class FishFactory : MonoBehaviour
{
    public static FishFactory Instance
    {
        get { return FindObjectOfType<FishFactory>(); }
    }

    public int KingSizeStage;

    /// <summary>
    /// Pools one object of every known fish so the first dive does not load them.
    /// </summary>
    public static void Preload()
    {
        foreach (Fish.Info info in Global.fishInfoList)
        {
            if (string.IsNullOrEmpty(info.filename) == false)
                ResourceManager.instance.Push<GameObject>(info.filename);
        }
    }
    /// <summary>
    /// The wave being played, from 1; 0 before the first.
    /// </summary>
    public int currentWave;
    private bool _skipWave;

    /// <summary>
    /// Makes one fish of the given id at pos, scaled to the stage's hardness; it is registered with
    /// CatchableObjectManager and leaves it when caught or gone.
    /// </summary>
    public Fish MakeFish(int id, Vector2 pos)
    {
        Fish.Info info = DataManager.instance.allFishDatas[0][id];
        GameObject obj = ResourceManager.CreatePoolObject(info.filename);
        obj.name = info.filename;
        obj.transform.position = pos;
        obj.SetActive(true);
        Fish fish = obj.AddComponentIfMiss<Fish>();
        fish.info = info;
        fish.Init(info.id, info.name, info.filename, info.fish_size, info.length, info.speed_max, info.speed_min, info.speed_rotate, info.size_width, info.size_height, info.life_time, info.weight, info.action_delay, info.price, info.hardnees * StageManager.instance.HardnessWeight);
        int index = CatchableObjectManager.instance.GetActiveIndex();
        fish.objectNumber = index;
        CatchableObjectManager.instance.cachedObject[index] = fish;
        fish.SetOnDead(dead => CatchableObjectManager.instance.DisableObject(dead.objectNumber));
        fish.SetOnCatched(GameManager.instance.CatchFish);
        return fish;
    }

    /// <summary>
    /// Plays the stage's waves in order: each spawns its fish from the sides and lasts until none
    /// of them is left in the water or the wave is skipped.
    /// </summary>
    public IEnumerator CoPlayWaves(Dictionary<int, List<float>> waves)
    {
        List<int> waveNumbers = new List<int>(waves.Keys);
        waveNumbers.Sort();
        foreach (int wave in waveNumbers)
        {
            currentWave = wave;
            _skipWave = false;
            UIManager_Ingame.instance.SetNextWave(wave);
            foreach (float fishId in waves[wave])
            {
                float side = Random.value < 0.5f ? -1f : 1f;
                MakeFish((int)fishId, new Vector2(side * Random.Range(6f, 8f), Random.Range(-4f, 1.5f)));
            }
            yield return new WaitUntil(() => _skipWave || CatchableObjectManager.instance.ActiveCount == 0);
        }
    }

    public void SkipWave()
    {
        _skipWave = true;
    }
}
