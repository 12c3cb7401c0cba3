/*
 * Runs the home-screen fishing scene. Start launches the seagull and ship animations, stores the
 * arrival time and the last saved fishing time for the idle catch count, and one second later
 * seeds the saved fish lists. A tap goes through Press to HuntStart, whose coroutine flings the
 * fish and starts CoFishFight, which over three rounds reels the line, picks fish from
 * resourceGain's probability table and reports catches back to it. The fishFight and ropeBounce
 * handles block a second run while one is active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using DG.Tweening;
using SaveObject = MyUtill.SaveObject;

public class HomeCharacter : MonoBehaviour
{
    [Header("기본 세팅")]
    public Transform myTransform;
    public Animator myAnimator;
    public SpriteRenderer spriteRenderer;

    private E.FisingState _state = E.FisingState.Idle;
    public E.FisingState state { get => _state; set => _state = value; }

    public TalkBox talkBox;

    [Header("낚시줄 관련")]
    public Rope line;
    /// <summary>
    /// CoRopeBounce steps through the first 16 entries, so this needs at least that many.
    /// </summary>
    public Transform[] linePivots;
    public Transform currentLineTarget;
    public Transform catchFishTransform;

    [Header("낚시 물고기 관련")]
    public Transform fishDefaultPos; // 플레이어 낚시대 낚싯바늘 끝 부분 위치와 낚시줄의 위치를 일치시키는데 사용되는 Transform
    public Rigidbody2D fishRigidbody;
    public DistanceJoint2D fishLineJoint;
    public Transform waterSplash;
    public Rigidbody2D fishObjectRigdbody;
    public HingeJoint2D fishJoint;

    [Header("잡히는 물고기 데이터")]
    private List<int> fishIdList;
    private Dictionary<int, float> probabilityList; // 물고기들 각각의 출현 확률을 저장하는 딕셔너리
    public bool bProbInit;
    private Dictionary<int, float> weightList; // 물고기들 각각의 무게를 저장하는 딕셔너리
    public UnityEngine.UI.Image fishImage;

    [Header("갈매기 스프라이트 (좌, 우 반전)")]
    public SpriteRenderer seagullSpriteRenderer1;
    public SpriteRenderer seagullSpriteRenderer2;

    [Header("배 애니메이션")]
    public Transform shipTransform;
    public ShipObject shipObject;
    public SpriteRenderer shadowSpriteRenderer;

    public SpriteRenderer fishingStickSpriteRenderer;

    public ResourceGain resourceGain;
    private DateTime idleFishingtime;
    /// <summary>
    /// Loaded from the saved LastFishingTime, or set to now when a cast starts or idle fishing
    /// restarts.
    /// </summary>
    private DateTime startFishingTime;
    private DateTime _currentFishingTime;
    public BrotherCharacter bro;

    /// <summary>
    /// Minutes of absence per idle catch in GetIdleFishingCount.
    /// </summary>
    private const int IDLE_FISHING_CATCH_TIME = 5; // 시작 화면 낚시 길이
    private const float HOME_FISHING_CATCH_TIME = 3.0f; // 평상시 낚시
    private const int IDLE_FISHING_CATCH_TIME_FOX = 3; //폭스 아이들 낚시시간
    private const float HOME_FISHING_CATCH_TIME_FOX = 2f; // 폭스 낚시시간
    /// <summary>
    /// Null while no fight runs; Catch stops the coroutine and clears it, and FishFight and
    /// CoHuntStart start one only when it is null.
    /// </summary>
    private Coroutine fishFight;
    private Coroutine ropeBounce;

    private DateTime currentFishingTime { get => _currentFishingTime; }

    private void Awake()
    {
        Application.targetFrameRate = 60;

        Physics2D.autoSimulation = true;
        // With queriesStartInColliders off, 2D raycasts that begin inside a collider ignore it,
        // and with reuseCollisionCallbacks off each collision callback gets a fresh Collision2D.
        Physics2D.queriesStartInColliders = false;
        Physics2D.reuseCollisionCallbacks = false;
    }

    private void OnDestroy()
    {
        StopAllCoroutines();
        // The leave time is written only when no idle catch is counted; otherwise the older
        // LastFishingTime stays and the next visit counts from it again.
        if (GetIdleFishingCount() == 0)
        {
            SaveObject.user.LastFishingTime = DateTime.Now.ToString("o");
            SaveObject.UserSave();
        }
    }

    private IEnumerator Start()
    {
        StartCoroutine(SeagullLoop1());

        StartCoroutine(SeagullLoop2());


        idleFishingtime = DateTime.Now;

        // With no saved time, startFishingTime is set just after idleFishingtime, so
        // GetIdleFishingCount returns 0.
        if (string.IsNullOrEmpty(SaveObject.user.LastFishingTime) == false)
        {
            startFishingTime = TimeManager.strToDateTime(SaveObject.user.LastFishingTime);
        }
        else
        {
            startFishingTime = DateTime.Now;
        }

        MyUtill.isFishing = true;
        state = E.FisingState.FishingStart;

        HandyRoutine.DelayCall(1f, () =>
        {
            if (SaveObject.fish != null)
            {
                // An empty save gets one entry per server fish in three parallel lists (the ID, a
                // big-fishing count of 0 and not collected), and other methods index all three by
                // the same position.
                if (SaveObject.fish.Fish_ID.Count == 0)
                {
                    for (int i = 0; i < LoaderManager.Instance.fishServerDatas.Length; i++)
                    {
                        FishServerData data = LoaderManager.Instance.fishServerDatas[i];

                        SaveObject.fish.Fish_ID.Add(data.ID);
                        SaveObject.fish.Fish_Bigfishing.Add(0);
                        SaveObject.fish.Fish_Collection.Add(false);
                    }
                }

                SaveObject.SetFishes(SaveObject.fish);
            }

            resourceGain.initSolt();
        });

        yield break;
    }

    private IEnumerator SeagullLoop1()
    {
        seagullSpriteRenderer1.gameObject.SetActive(true);
        seagullSpriteRenderer2.gameObject.SetActive(true);

        yield return new WaitForFixedUpdate();

        Tween t1 = seagullSpriteRenderer1.PlayFrameAnimation(seagullSpriteRenderer1.sprite, 3, 0.2f, true);
        Tween t2 = seagullSpriteRenderer2.PlayFrameAnimation(seagullSpriteRenderer2.sprite, 3, 0.2f, true);

        t1.SetTarget(gameObject);
        t2.SetTarget(gameObject);

        Tween t3 = seagullSpriteRenderer1.transform.DOLocalMove(new Vector3(-1.3f, 0.35f, 0), 6f);

        t3.SetTarget(gameObject);

        // After half a second the first gull fades from 0.1 to full alpha at 0.7 per second, which
        // takes about 1.3 s, holds for half a second and fades out again.
        IEnumerator seagullMove()
        {
            yield return new HalfSecond();

            Color color1 = seagullSpriteRenderer1.color;
            color1.a = 0.1f;

            while (color1.a != 1f)
            {
                if(!seagullSpriteRenderer1)
                {
                    yield break;
                }

                color1.a += Time.deltaTime * 0.7f;
                // Clamp01 makes alpha land exactly on 1 and 0, which the != loop tests need in
                // order to end.
                color1.a = Mathf.Clamp01(color1.a);
                seagullSpriteRenderer1.color = color1;

                yield return null;
            }

            yield return new HalfSecond();

            while (color1.a != 0)
            {
                if (!seagullSpriteRenderer1)
                {
                    yield break;
                }

                color1.a -= Time.deltaTime * 0.7f;
                color1.a = Mathf.Clamp01(color1.a);
                seagullSpriteRenderer1.color = color1;

                yield return null;
            }

            yield return null;
        }

        StartCoroutine(seagullMove());

        yield return new OneSecond();

        if (!seagullSpriteRenderer1)
        {
            yield break;
        }

        // One second in, the first leg is cut short and the gull flies to (4.5, -3.5) over 5 s; at
        // the end it returns to zero, hides and stops its frame tween.
        t3.Kill();
        t3 = seagullSpriteRenderer1.transform.DOLocalMove(new Vector3(4.5f, -3.5f, 0), 5f).OnComplete(() =>
        {
            if (!seagullSpriteRenderer1)
            {
                return;
            }

            seagullSpriteRenderer1.transform.localPosition = Vector3.zero;

            seagullSpriteRenderer1.gameObject.SetActive(false);
            t1.Kill();
            t1 = null;
        });

        t3.SetTarget(gameObject);

        yield return new OneSecond();

        if (!seagullSpriteRenderer2)
        {
            yield break;
        }

        Color color2 = seagullSpriteRenderer2.color;
        color2.a = 0.1f;

        Tween t4 = seagullSpriteRenderer2.transform.DOLocalMove(new Vector3(2.2f, -4f, 0), 5f);
        t4.SetTarget(gameObject);

        // The second gull fades in at 0.25 per second, from 0.1 to 1 in 3.6 s, then fades out in 4
        // s while its 5 s flight tween runs, and is reset and hidden afterwards.
        while (color2.a != 1f)
        {
            if (!seagullSpriteRenderer2)
            {
                yield break;
            }

            color2.a += Time.deltaTime * 0.25f;
            color2.a = Mathf.Clamp01(color2.a);

            seagullSpriteRenderer2.color = color2;

            yield return null;
        }

        while (color2.a != 0)
        {
            if (!seagullSpriteRenderer2)
            {
                yield break;
            }

            color2.a -= Time.deltaTime * 0.25f;
            color2.a = Mathf.Clamp01(color2.a);
            seagullSpriteRenderer2.color = color2;

            yield return null;
        }

        if (!seagullSpriteRenderer2)
        {
            yield break;
        }

        seagullSpriteRenderer2.transform.localPosition = Vector3.zero;

        seagullSpriteRenderer2.gameObject.SetActive(false);
        t2.Kill();
        t2 = null;
    }

    private IEnumerator SeagullLoop2()
    {
        yield return new WaitForFixedUpdate();
        // The ship is hidden, then after one second placed at x 5.5 and slid with its shadow to x
        // -3 over 7.5 s; the shadow's starting x is not reset.
        shipObject.gameObject.SetActive(false);

        yield return new OneSecond();

        if (!shipTransform)
        {
            yield break;
        }

        shipObject.gameObject.SetActive(true);

        Vector3 temp = shipTransform.localPosition;
        temp.x = 5.5f;
        shipTransform.localPosition = temp;

        Tween t = shipTransform.DOLocalMoveX(-3.0f, 7.5f).OnComplete(() =>
        {
            if (!shipTransform)
            {
                return;
            }

            shipObject.gameObject.SetActive(false);
        });

        Tween t2 = shadowSpriteRenderer.transform.DOLocalMoveX(-3.0f, 7.5f);

        t.SetTarget(gameObject);
        t2.SetTarget(gameObject);

    }

    public void CheckFishCollection_Catch(int id)
    {
        // Every entry with a matching ID is marked collected, and the save is written even when
        // none matches.
        for(int i = 0; i < SaveObject.fish.Fish_ID.Count; i++)
        {
            if(SaveObject.fish.Fish_ID[i] == id)
            {
                SaveObject.fish.Fish_Collection[i] = true;
            }
        }

        SaveObject.FishSave();
    }

    public void HuntStart()
    {
        resourceGain.ResetCount();
        StartCoroutine(CoHuntStart());
    }

    private IEnumerator CoHuntStart()
    {
        yield return new WaitForFixedUpdate();

        // A fresh startFishingTime is later than idleFishingtime, so GetIdleFishingCount returns 0
        // from here on and OnDestroy will save the leave time.
        startFishingTime = DateTime.Now;
        _currentFishingTime = DateTime.Now;

        catchFishTransform.localPosition = fishDefaultPos.localPosition;
        catchFishTransform.localScale = Vector3.one * 0.75f;
        currentLineTarget = catchFishTransform;

        Vector3 targetVec = line.End.transform.position - line.Start.transform.position;

        // Acos of the dot with right gives an unsigned angle from 0 to 180, so lines above and
        // below the start give the same rod angle; a line pointing straight left gives 180 and a
        // rod z of 360.
        float dot = Vector3.Dot(Vector3.right, targetVec.normalized);
        float angle = (Mathf.Acos(dot) * Mathf.Rad2Deg);

        Vector3 euler = fishingStickSpriteRenderer.transform.localEulerAngles;
        euler.z = angle + 180f;
        fishingStickSpriteRenderer.transform.localEulerAngles = euler;

        int ladderDirection = 0;

        // Even tens of the level give a direction of 0 or 1 and odd tens give 1 or 2, because the
        // int Random.Range excludes its top, and 0 means no sideways push. Level 15 gives 15 / 10
        // = 1, which is odd, so 1 or 2.
        if ((byte)resourceGain.currentFishingLevel / 10 % 2 == 0)
        {
            ladderDirection = UnityEngine.Random.Range(0, 2);
        }
        else
        {
            ladderDirection = UnityEngine.Random.Range(1, 3);
        }

        float randTime = UnityEngine.Random.Range(1.5f, 4.5f);
        Vector3 randomForce = new Vector3(UnityEngine.Random.Range(500, 2500) * ladderDirection, 0);

        fishObjectRigdbody.AddForce(randomForce);
        fishRigidbody.transform.position = waterSplash.transform.position;

        yield return new WaitForSeconds(randTime);


        // If the round moved on during the wait, the cast ends before the fish shows.
        if (iskProduct.instance.round != MyUtill.CurrentRound)
        {
            yield break;
        }

        fishRigidbody.gameObject.SetActive(true);
        waterSplash.gameObject.SetActive(true);

        PlayerData fishPlayerdata = new PlayerData();

        Debug.Log("fishPlayerdata.FishingLevel : " + fishPlayerdata.FishingLevel);
        fishPlayerdata.FishingLevel = resourceGain.currentFishingLevel;
        Debug.Log("fishPlayerdata.FishingLevel : " + fishPlayerdata.FishingLevel);

        int pivotPointSelect = SelectFishIndex();

        // The second push runs opposite the first, at 150000 to 199999 times -ladderDirection,
        // with a lift of 100 plus 20 per fish index, so index 3 gives 160.
        Vector3 randomForce2 = new Vector3(UnityEngine.Random.Range(150000, 200000) * -ladderDirection, 100f + (pivotPointSelect * 20));
        fishRigidbody.AddForce(randomForce2);

        yield return new WaitForSeconds(0.3f);

        if (fishFight == null)
        {
            fishFight = StartCoroutine(CoFishFight());
        }

        // The fish comes from Fish_ID at the chosen index, so the saved list needs an entry for
        // any index SelectFishIndex can return, up to 9.
        LCFish lcf = DataManager.Find<LCFish>(SaveObject.fish.Fish_ID[pivotPointSelect]);
        fishPlayerdata.CatchFish(lcf, resourceGain.currentFishingLevel, fishPlayerdata, true);
    }

    private void FishFight()
    {
        if(fishFight != null)
        {
            return;
        }

        fishFight = StartCoroutine(CoFishFight());
    }

    private void Catch()
    {
        if (fishFight != null)
        {
            StopCoroutine(fishFight);
        }
        fishFight = null;
    }

    private IEnumerator CoFishFight()
    {
        state = E.FisingState.FishingFight;

        if (talkBox.talkList == null)
        {
            talkBox.talkList = new int[3];
        }

        for (int i = 0; i < talkBox.talkList.Length; i++)
        {
            talkBox.talkList[i] = -1;
        }

        MyUtill.SetFishTalkBox(fishFight);

        bool pLock = false;

        for (int i = 0; i < 3; i++)
        {
            yield return new ThreeSecond();

            // This big-fishing count uses its own SelectFishIndex roll, separate from the one
            // picked below for the caught fish.
            SaveObject.fish.Fish_Bigfishing[SelectFishIndex()]++;
            SaveObject.FishSave();

            talkBox.talkTargetImage.gameObject.SetActive(false);

            currentLineTarget = myTransform;

            float ang = Vector3.Angle(Vector3.right, (myTransform.position - line.Start.position).normalized);
            fishingStickSpriteRenderer.transform.DORotate(new Vector3(0, 0, ang + 180f), 0.75f);

            // pLock turns true only on the round that breaks, so this reset of the joint, the body
            // and the fish position runs on every round.
            if(pLock == false)
            {
                fishJoint.enabled = false;
                fishObjectRigdbody.isKinematic = true;
                fishRigidbody.transform.position = waterSplash.transform.position;

                Vector3 targetVec = line.End.transform.position - line.Start.transform.position;

                float dot = Vector3.Dot(Vector3.right, targetVec.normalized);
                float angle = (Mathf.Acos(dot) * Mathf.Rad2Deg);

                Vector3 euler = fishingStickSpriteRenderer.transform.localEulerAngles;
                euler.z = angle + 180f;
                fishingStickSpriteRenderer.transform.localEulerAngles = euler;
                yield return null;

                fishRigidbody.gameObject.SetActive(true);
                waterSplash.gameObject.SetActive(true);
            }

            int select = SelectFishIndex();


            currentLineTarget = catchFishTransform;

            fishObjectRigdbody.isKinematic = false;



            yield return new TwoSecond();

            // The third round ends the fight with a rope bounce and no catch report, and Catch
            // below then clears fishFight.
            if (i == 2)
            {
                pLock = true;
                RopeBounce();
                break;
            }

            LCFish lcf = DataManager.Find<LCFish>(SaveObject.fish.Fish_ID[select]);
            Sprite sprite = ResourceManager.LoadSprite(lcf.id.ToString());
            fishImage.sprite = sprite;

            // After 0.05 s the catch is counted by rank; this coroutine still holds fishFight at
            // that point, so the FishFight call starts nothing new.
            HandyRoutine.DelayCall(0.05f, () =>
            {
                resourceGain.ClickCatchbutton(((E.FishRank)lcf.Rank));
                bro.RunCheck();
                FishFight();
            });

            // Once the second catch is counted outside the tutorial, a big-catch popup opens a
            // second later unless a third catch came first; its button calls OnUIDown_BigCatch.
            if(resourceGain.catchCount == 2 && LoaderManager.Instance.isTutorial == false)
            {
                HandyRoutine.DelayCall(1f, () =>
                {
                    if(resourceGain.catchCount == 3)
                    {
                        return;
                    }

                    PopupManager.single_pop.Open(ScreenNameString.single_pop_fall_option_save).init
                    (
                        Global.GetText("대삼 보너스 진행중"),
                        Global.GetText("준비물을 가지고 오시겠습니까?"),
                        () =>
                        {
                            resourceGain.OnUIDown_BigCatch();
                        },
                        null,
                        Global.GetText("진행하기"),
                        "",
                        "icon_char_bro",
                        true
                    );

                    Util_BigFishing.successCnt = 0;
                });
            }

            yield return null;

            Transform target = waterSplash.transform;
            float speed = 15;
            // Each frame moves the fish (15 / 10) × fixedDeltaTime of the remaining way, which is
            // 3% with the default 0.02 s step, until it is within 0.01 of the splash.
            while (Vector2.Distance(fishRigidbody.transform.position, target.position) > 0.01f)
            {
                Vector3 targetPos = target.position;
                Vector3 myPos = fishRigidbody.transform.position;

                fishRigidbody.transform.position = Vector3.Lerp(myPos, targetPos, (speed / 10f) * Time.fixedDeltaTime);
                yield return null;
            }

            yield return null;
        }

        Catch();
    }

    private void RopeBounce()
    {
        if (ropeBounce != null)
        {
            return;
        }

        ropeBounce = StartCoroutine(CoRopeBounce());
    }

    private IEnumerator CoRopeBounce()
    {
        // Sixteen pivots at 25 ms each make a 0.4 s bounce, followed by a BigFish talk line, and
        // the handle is cleared only 1.5 s later, so no bounce restarts before then.
        for (int i = 0; i < 16; i++)
        {
            currentLineTarget = linePivots[i];

            yield return new WaitForSeconds(0.025f);
        }

        talkBox._talk(E.TalkType.BigFish, FishStatus.Default);

        yield return new WaitForSeconds(1.5f);
        ropeBounce = null;
    }

    private int SelectFishIndex()
    {
        // A cumulative pick: the roll runs from 0 to 100 and each targetProb adds its percent
        // until the roll falls below the sum. With 0.5, 0.3 and 0.2, a roll of 65 passes 50 and
        // stops at 80, returning 1.
        float random = UnityEngine.Random.Range(0f, 100f);
        float sum = 0;

        for (int i = 0; i < 10; i++)
        {
            sum += ((resourceGain.targetProb[i] * 100f) - 0f);

            if ((random) < sum)
            {
                return i;
            }
        }

        // Rolls beyond the summed percent, as when the ten probabilities add up to less than 1,
        // fall back to index 0.
        return 0;
    }

    public string GetRestTime(DateTime time)
    {
        TimeSpan ts = DateTime.Now - time;

        // Seconds are dropped and days are not shown, so 1 day 3 h 5 min 40 s becomes 03:05:00.
        if (ts.Seconds > 0) ts = ts.Subtract(new TimeSpan(0, 0, ts.Seconds));

        StringBuilder sb = new StringBuilder();
        sb.Append(ts.Hours > 9 ? ts.Hours.ToString() : "0" + ts.Hours);
        sb.Append(":");
        sb.Append(ts.Minutes > 9 ? ts.Minutes.ToString() : "0" + ts.Minutes);
        sb.Append(":");
        sb.Append("00");

        return sb.ToString();
    }

    /// <summary>
    /// The fish caught while the player was away: one every IDLE_FISHING_CATCH_TIME minutes from
    /// the last fishing to the arrival on the home screen.
    /// </summary>
    public int GetIdleFishingCount()
    {
        // A Year of 1 is the default DateTime, meaning no start was set. For example, 23 minutes
        // away gives 23 / 5 = 4.6, cut to 4 catches.
        if (startFishingTime.Year == 1 || idleFishingtime <= startFishingTime)
            return 0;
        return (int)((idleFishingtime - startFishingTime).TotalMinutes / IDLE_FISHING_CATCH_TIME);
    }

    /// <summary>
    /// What a fish brings on average, over the fish of the game.
    /// </summary>
    public int GetIdleFishingAvarageReward()
    {
        float sum = 0f;
        int count = 0;
        // Every fish of every stage weighs the same in the mean price, which is rounded to the
        // nearest int; with no fish it returns 0.
        foreach (var stageFishes in DataManager.instance.allFishDatas)
            foreach (var info in stageFishes.Values)
            {
                sum += info.price;
                ++count;
            }
        return count == 0 ? 0 : Mathf.RoundToInt(sum / count);
    }

    private void SetHomeFishingTime()
    {
        if (_currentFishingTime.Year != 1)
            return;


        startFishingTime = DateTime.Now;
        _currentFishingTime = DateTime.Now;
    }

    private void OnValidate()
    {
        //애니메이션 동기화를 위한 것
        if (myAnimator != null)
        {
            // Each parameter gets its default float, and only the first StateMachineBehaviour gets
            // OnStateEnter, since the loop breaks after one.
            var infos = myAnimator.parameters;
            foreach (var item in infos)
            {
                myAnimator.SetFloat(item.name, item.defaultFloat);
            }

            myAnimator.gameObject.SetActive(true);
            foreach (var item in myAnimator.GetBehaviours<StateMachineBehaviour>())
            {
                item.OnStateEnter(myAnimator, myAnimator.GetCurrentAnimatorStateInfo(0), 0);
                break;
            }
        }
    }

    /// <summary>
    /// A tap on the angler: a short line in the talk box, and a new cast when idle.
    /// </summary>
    public void Press()
    {
        talkBox._talk(E.TalkType.Default, FishStatus.Default);
        if (fishFight == null)
            HuntStart();
    }

    /// <summary>
    /// A paid idle catch: the count starts again from now.
    /// </summary>
    public void RestartIdleFishing()
    {
        // Both times become equal, and nothing here moves idleFishingtime later again, so the idle
        // count stays 0 for this object.
        idleFishingtime = startFishingTime = DateTime.Now;
    }
}
