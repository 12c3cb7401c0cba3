using System;
using System.Collections;
using Random = UnityEngine.Random;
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
        if (info.type > E.FishType.Fish_Special && info.type != E.FishType.Normal)
        {
            MakeCreature(info, pos);
            return null;
        }
        GameObject fishObject = ResourceManager.CreatePoolObject(info.filename);
        fishObject.name = info.filename;
        fishObject.transform.position = pos;
        fishObject.SetActive(true);
        Fish fish = fishObject.AddComponentIfMiss<Fish>();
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
    /// of them is left in the water, the wave is skipped or its time (MaxTime) is up.
    /// </summary>
    public IEnumerator CoPlayWaves(Dictionary<int, List<float>> waves)
    {
        List<int> waveNumbers = new List<int>(waves.Keys);
        waveNumbers.Sort();
        WaveList.Clear();
        foreach (int wave in waveNumbers)
            WaveList.Add(new Wave { fishIds = waves[wave] });
        for (int i = 0; i < waveNumbers.Count; i++)
        {
            int wave = waveNumbers[i];
            currentWave = wave;
            _skipWave = false;
            UIManager_Ingame.instance.SetNextWave(wave);
            WaveList[i].MakeWave(this, true);
            OnCycleAction?.Invoke();
            yield return new WaitUntil(() => _skipWave || CatchableObjectManager.instance.ActiveCount == 0 || WaveList[i].Timer >= WaveList[i].MaxTime);
        }
    }

    /// <summary>
    /// Makes a creature of its own kind (the row's type: jellyfish, crawler, octopus, electric eel,
    /// eul squid egg) from its prefab (the row's file, holding that class), registered like a fish;
    /// one taken by the harpoon goes into the dive's catch when it is handed in.
    /// </summary>
    public CatchableObject MakeCreature(Fish.Info info, Vector2 pos)
    {
        CatchableObject creature = Instantiate(LoadCreature(info));
        creature.name = info.filename;
        creature.transform.position = pos;
        creature.myTransform = creature.transform;
        creature.myRigidbody = creature.gameObject.AddComponentIfMiss<Rigidbody2D>();
        creature.myRigidbody.gravityScale = 0f;
        creature.myRigidbody.isKinematic = true;
        BoxCollider2D box = creature.gameObject.AddComponentIfMiss<BoxCollider2D>();
        box.size = new Vector2(info.size_width, info.size_height);
        creature.myCollider = box;
        creature.spriteRenderer = creature.gameObject.AddComponentIfMiss<SpriteRenderer>();
        creature.spriteRenderer.sprite = ResourceManager.GetSprite(info.filename);
        creature.objSize = info.fish_size;
        int index = CatchableObjectManager.instance.GetActiveIndex();
        creature.objectNumber = index;
        CatchableObjectManager.instance.cachedObject[index] = creature;
        creature.SetOnDead(dead =>
        {
            CatchableObjectManager.instance.DisableObject(dead.objectNumber);
            // Handed in by the harpoon (put away before its release): a catch.
            if (dead.isLive == false && dead.transform.parent != null)
                GameManager.instance.CatchFish(info, dead.price);
        });
        float hardness = info.hardnees * StageManager.instance.HardnessWeight;
        switch (creature)
        {
            case Jellyfish jellyfish:
                jellyfish.info = info;
                jellyfish.Init(info.id, info.name, info.filename, info.fish_size, info.length, info.speed_max, info.speed_min, info.speed_rotate, info.size_width, info.size_height, info.life_time, info.weight, info.action_delay, info.price, hardness);
                jellyfish.LifeFlow();
                jellyfish.FishAction();
                break;
            case Crawler crawler:
                crawler.Init(info.id, info.name, info.filename, info.length, info.speed_max, info.speed_min, info.speed_rotate, info.size_width, info.size_height, info.life_time, info.weight, info.action_delay, info.price, hardness);
                crawler.info.speed = info.speed;
                crawler.MakeTargetPos();
                crawler.LifeFlow();
                crawler.FishAction();
                break;
            case Octopus octopus:
                // Its swim pattern (1-4; 3 the glowing one), then its face, which sets its row.
                octopus.myAnimator.gameObject.AddComponentIfMiss<SpriteRenderer>().sprite = creature.spriteRenderer.sprite;
                octopus.Init(Random.Range(1, 5), info.name, info.filename, info.length, info.speed_max, info.speed_min, info.speed_rotate, info.size_width, info.size_height, info.life_time, info.weight, info.action_delay, info.price, hardness);
                octopus.SetExpression(info.id == (int)E.FishID.Fish46_Octopus_Angry ? E.FishExpression.Jeogi : info.id == (int)E.FishID.Fish47_Octopus_Sad ? E.FishExpression.Jeolbbeol : E.FishExpression.Normal);
                octopus.MakeTargetPos();
                octopus.LifeFlow();
                octopus.Swim();
                break;
            case ElectircEel eel:
                // Its bait trigger's area, as its prefab holds it.
                eel.GetComponentInChildren<ElectricEelTrigger>(true).gameObject.AddComponentIfMiss<CircleCollider2D>().isTrigger = true;
                eel.Init(info);
                eel.AttackWithRope(MapManager.Instance.RandomPosOnMap(new Vector2(pos.x * 0.5f, pos.y)), GameManager.instance.character);
                break;
            case EulSquid squid:
                squid.Init();
                squid.StartHatchTimer();
                break;
        }
        MyUtill.Log("creature: " + creature.GetType().Name + " " + info.filename);
        return creature;
    }

    private static CatchableObject LoadCreature(Fish.Info info)
    {
        switch (info.type)
        {
            case E.FishType.JellyFish: return Resources.Load<Jellyfish>(info.filename);
            case E.FishType.Crawler: return Resources.Load<Crawler>(info.filename);
            case E.FishType.Octopus: return Resources.Load<Octopus>(info.filename);
            case E.FishType.ElectricEel: return Resources.Load<ElectircEel>(info.filename);
            default: return Resources.Load<EulSquid>(info.filename);
        }
    }

    public void SkipWave()
    {
        _skipWave = true;
    }

    /// <summary>
    /// The stage's waves in order; called at the start of each wave.
    /// </summary>
    public List<Wave> WaveList = new List<Wave>();
    public Action OnCycleAction;

    private Bound _bossBound;

    public bool HaveBossBound => _bossBound != null;

    private void Update()
    {
        foreach (Wave wave in WaveList)
            wave.Timer += Time.deltaTime;
    }

    /// <summary>
    /// The boss stage's bound (its background's) is where the boss fight's fish swim.
    /// </summary>
    public void OnCatchBossBound()
    {
        _bossBound = FindObjectOfType<NyantlantisBackground>().Bound;
    }

    /// <summary>
    /// Makes the stage's boss from its fish row's prefab.
    /// </summary>
    public GameObject MakeBossFish()
    {
        Fish.Info info = DataManager.instance.allFishDatas[0][NyantlantisController.LEVIATHAN_ID];
        GameObject boss = ResourceManager.CreatePoolObject(info.filename);
        boss.name = info.filename;
        return boss;
    }

    /// <summary>
    /// The boss's electric eels come with it.
    /// </summary>
    public void OnSpawnMakeSnake()
    {
        LeviathanFishFactory leviathanFishFactory = FindObjectOfType<LeviathanFishFactory>();
        if (leviathanFishFactory != null)
            leviathanFishFactory.MakeElectricEel(2);
    }

    /// <summary>
    /// The cycle's year is over: the wave being played ends and the next one starts.
    /// </summary>
    public void EndOfYear()
    {
        SkipWave();
    }

    /// <summary>
    /// One wave of fish; it is over when its timer reaches MaxTime.
    /// </summary>
    public class Wave
    {
        public List<float> fishIds;
        public float Timer;
        public float MaxTime = 60f;

        public void MakeWave(FishFactory factory, bool resetTimer)
        {
            if (resetTimer)
                Timer = 0f;
            foreach (float fishId in fishIds)
            {
                float side = UnityEngine.Random.value < 0.5f ? -1f : 1f;
                factory.MakeFish((int)fishId, new Vector2(side * UnityEngine.Random.Range(6f, 8f), UnityEngine.Random.Range(-4f, 1.5f)));
            }
        }

        public void Invoke(Action action, float delay)
        {
            HandyRoutine.SetTimeout(delay, action);
        }
    }
}
