/*
 * Counts catches of certain large fish and spawns the leviathan boss once, when the fish factory's
 * cycle callback runs at wave 9 or later and at least two such catches have been counted. The
 * intro coroutine spawns the boss and pulls its head toward the end of the background's wake-up
 * path. When the head reaches that point, it plays the move-up path, shakes the character and then
 * restarts every wave. Call InitNyantlantis before play so the catch hook and cycle callback are
 * wired. The boss's death restarts the waves again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

public class NyantlantisController : MonoBehaviour
{
    public static readonly HashSet<int> ANCIENT_FISH_IDS = new HashSet<int>()
    { 213, 214, 218, 219, EUL_SQUID_ID, 222, EEL_ID, LEVIATHAN_ID };

    public const string ELECTRIC_EEL_PREFAB = "ElectricEel";
    public const string EUL_SQUID_PREFAB = "EulSquid";
    public const int EEL_ID = 223;
    public const int LEVIATHAN_ID = 237;
    public const int GAB_SQUID_ID = 222;
    public const int EUL_SQUID_ID = 221;

    public UnityEvent OnSummonLeviathan;

    [SerializeField] FishFactory _fishFactory;

    Leviathan _leviathan = null;

    NyantlantisBackground _background = null;

    /// <summary>
    /// Reset to zero by InitNyantlantis and incremented in OnCathFish, so it counts qualifying
    /// catches since the last init.
    /// </summary>
    public static int BigFishMake9WaveCount { get; private set; }

    /// <summary>
    /// Guards MakeLeviathan so the boss fight starts at most once per controller.
    /// </summary>
    bool _madeLeviathan;

    public void InitNyantlantis()
    {
        BigFishMake9WaveCount = 0;
        CatchFishManager.Instance.AddOnAnyFishCatchBefore(OnCathFish);
        // Replaces any previous cycle callback on the factory, so this controller becomes the only
        // handler.
        _fishFactory.OnCycleAction = MakeLeviathan;
    }

    void OnDestroy()
    {
        // Detaches the callback so the factory does not call MakeLeviathan on a destroyed
        // controller.
        _fishFactory.OnCycleAction = null;
    }
    void MakeLeviathan()
    {
        // Example: catching fish 213 and 223 raises the count to 2, so the first factory cycle at
        // wave 9 or later starts the fight.
        if (LiveData.Wave >= 9 && !_madeLeviathan && NyantlantisController.BigFishMake9WaveCount >= 2)
        {
            if (!_fishFactory.HaveBossBound)
                _fishFactory.OnCatchBossBound();
            StartBossFight();
            _madeLeviathan = true;
            // The leviathan is recorded as caught as soon as the fight starts, not when it is
            // defeated.
            SaveCaughtLeviathan();
        }
    }

    private void OnCathFish(Fish catchedFish)
    {
        if (catchedFish.Id == GAB_SQUID_ID)
        {
            UnityEngine.Debug.LogWarning("Catched gab squid make wave fail");
            foreach (var wave in _fishFactory.WaveList)
            {
                // Setting every wave's timer to its maximum marks each wave as at the end of its
                // timer.
                wave.Timer = wave.MaxTime;
            }
        }
        Catch catchData;
        // A catch of id 223, or of any id from 213 to 219, adds one to the count. The return stops
        // the second check from counting the same catch twice when the album flag is set.
        if (LiveData.TryGetCatch(catchedFish.Id, out catchData)
            && catchData.catchByAlbum
            && (catchedFish.Id == EEL_ID
            || (catchedFish.Id >= 213
            && catchedFish.Id <= 219)))
        {
            BigFishMake9WaveCount++;
            return;
        }
        if (catchedFish.Id == EEL_ID
                || (catchedFish.Id >= 213
                && catchedFish.Id <= 219))
        {
            BigFishMake9WaveCount++;
        }
    }


    void OnLeviathanDead()
    {
        Debug.LogWarning("파괴");
        foreach (var wave in _fishFactory.WaveList)
        {
            // Schedules each wave's MakeWave with zero delay, so every wave restarts right after
            // the boss dies.
            wave.Invoke(() => wave.MakeWave(_fishFactory, false), 0f);
        }
    }

    public NyantlantisController SetFishFactory(FishFactory fishFactory)
    {
        _fishFactory = fishFactory;
        return this;
    }

    public void StartBossFight()
    {
        StartCoroutine(BossFightStartRoutine());
    }

    IEnumerator BossFightStartRoutine()
    {
        SnakeBody relativeHeadBone = null;
        bool hit = false;
        while (!hit)
        {
            // Spawning runs only on the first pass, or again if the leviathan object has been
            // destroyed. Later frames only move the existing body.
            if (!_leviathan)
            {
                _leviathan = _fishFactory.MakeBossFish().GetComponent<Leviathan>();
                _leviathan.OnDead += OnLeviathanDead;
                relativeHeadBone = _leviathan.GetHeadBone();
                _leviathan.SetSnakeWhitOutMove();

                _background = FindObjectOfType<NyantlantisBackground>();
                _leviathan.SetBackground(_background);

                var position = _background.GetLeviathanStartPosition();
                relativeHeadBone.transform.position = position;
                _leviathan.ForceAlign(1f);

                var wakeupPath = _background.GetWakeUpPath();
                var wakeupTarget = wakeupPath.GetPoint(1f);

                // Shifts the whole boss on x so its head lines up with the wake-up path's end.
                // Example: end x 10 and head x 4 give dist 6, so the root moves +6.
                var dist = wakeupTarget.x - relativeHeadBone.transform.position.x;
                _leviathan.transform.SetPosition(Axis.X, _leviathan.transform.position.x + dist);
            }

            var head = _leviathan.GetHeadBone();
            var direction = relativeHeadBone.transform.position - head.transform.position;
            _leviathan.transform.position =
                Vector3.MoveTowards(_leviathan.transform.position, _leviathan.transform.position + direction, Time.deltaTime * 50);
            _leviathan.ForceAlign();
            var path = _background.GetWakeUpPath();
            var target = path.GetPoint(1f);
            var dist2 = target.x - head.transform.position.x;
            // The loop ends once the head is to the right of the wake-up path's end point. The
            // wake-up tween is then killed so it stops running.
            if (dist2 < 0f)
            {
                path.DOKill();
                hit = true;
                Debug.LogError("Leviathan Hit!");
            }

            yield return null;
        }


        var pillarPath = _background.GetMoveUpPath();
        pillarPath.DOPlay();

        // The pillar's move-up path gets two seconds to play before the character shakes and the
        // boss gets its dead sight.
        yield return new WaitForSeconds(2f);

        SetCharacterToShiver();
        _leviathan.SetDeadSight(true);
        StartCoroutine(BossFightJellyFishGenerateRoutine());
    }


    IEnumerator BossFightJellyFishGenerateRoutine()
    {
        OnSummonLeviathan?.Invoke();

        _leviathan.IsMoving = true;
        _leviathan.SetSnakeWithOutForceAlign();

        foreach (var wave in _fishFactory.WaveList)
        {
            wave.Invoke(() => wave.MakeWave(_fishFactory, false), 0f);
        }
        _fishFactory.OnSpawnMakeSnake();
        // Waits as long as the shortest wave's MaxTime before EndOfYear is called. This throws if
        // WaveList is empty, because Min has no elements to compare.
        yield return new WaitForSeconds(_fishFactory.WaveList.Min(x => x.MaxTime));
        _fishFactory.EndOfYear();
    }

    void SetCharacterToShiver()
    {
        GameManager.instance.character.transform.DOShakePosition(1f, 0.1f);
    }

    IEnumerator BossDeadRoutine()
    {
        var playerCode = LiveData.Player.PlayerCode;
        PlayerInterface playerBase = PlayerManager.Instance.GetPlayer(playerCode);

        // 캐릭터 <-> 보스물고기 서로 바라보기
        playerBase.SetTargetPosition(_leviathan.transform);
        // Walks four first-child levels down from the boss root to reach the head bone object. It
        // then renames that object, tags it "Hook", makes its BoxCollider2D a trigger and moves it
        // to layer 11.
        _leviathan.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.name = "HEAD_BONE";
        _leviathan.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).tag = "Hook";
       _leviathan.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<BoxCollider2D>().isTrigger = true;
        _leviathan.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.layer = 11;
        yield return new WaitForSeconds(3f);
    }


    public static void SaveCaughtLeviathan()
    {
        LiveData.SetFishCatch(LEVIATHAN_ID);
    }

    public static bool CatchedLeviathan()
    {
        // Reports the album flag of the leviathan's catch record, which SaveCaughtLeviathan sets
        // when the fight starts.
        return LiveData.GetFishCatch(LEVIATHAN_ID).catchByAlbum;
    }
}
