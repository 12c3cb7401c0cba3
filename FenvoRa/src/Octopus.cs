using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using static E;
using SoundSystem = SoundManager;

public class Octopus : CatchableObject
{
    public Fish.Info info;                                              //문어 모든 정보
    private float _speed = 0.0f;
    public Animator myAnimator;                                         //내 자신의 애니메이터
    public bool bStun = false;                                          //기절 여부

    private Vector2 targetPos = Vector3.zero;                           
    private Vector2 returnPos = Vector3.zero;                           //돌아갈 지점
    private bool _bTargeting = false;

    private float currentLifeTime;

    private bool isKing = false;
    private E.FishState _state = E.FishState.Swim;

    private bool isEntangle = false;                                    //이미 엉킨 상태인가?

    private Coroutine lifeflow, stun, changeStateDelay;


    float speed
    {
        get
        {
            return _speed;
        }
        set
        {
            _speed = value;
        }
    }

    bool bTargeting
    {
        get { return _bTargeting; }
        set { _bTargeting = value; }
    }

    public E.FishState state
    {
        get
        {
            return _state;
        }
        set
        {
            _state = value;
        }
    }

    //==============================================================

    public void Init(int _id, int _name, string _filename, float _length, float _speedMax, float _speedMin, float _speedRotate, float _size_width, float _size_height, float _life_time, float _sizeWeight = 0f, float _actionDelay = 1f, float _price = 5f, float _fishHardness = 50f)
    {
        info = new Fish.Info();

        info.id = _id;
        info.name = _name;
        info.fileName = _filename;
        info.length = _length;
        info.speedMax = _speedMax;
        info.speedMin = _speedMin;
        info.speedRotate = _speedRotate;
        info.size_width = _size_width;
        info.size_height = _size_height;
        info.lifeTime = _life_time;
        info.sizeWeight = _sizeWeight;
        info.actionDelay = _actionDelay;
        info.price = _price;
        info.fishHardness = _fishHardness;

        if (info.id == 3)
        {
            SetSprite();
        }

        currentLifeTime = info.lifeTime;

        GetComponentInChildren<Animator>().SetFloat("spd", info.speedRotate);

        _bTargeting = false;
    }


    //시즌2 에서 추가되는 형광문어 스프라이트 변경 코드
    private void SetSprite()
    {
        string path = "Fish/Fish7_Light";
        const int PatternCount = 3;
        // The int overload excludes its upper bound, so the pattern is 0 to 2 and the file suffix
        // is 1 to 3.
        int pattern = Random.Range(0, PatternCount);
        string file = string.Format("{0}_pattern_{1}", info.fileName, pattern + 1);
        path = string.Format("{0}/{1}", path, file);

        MaterialPropertyBlock block = new MaterialPropertyBlock();
        // myAnimator's object must carry the SpriteRenderer whose texture feeds _MainTex.
        SpriteRenderer spriteRenderer = myAnimator.gameObject.GetComponent<SpriteRenderer>();
        block.SetTexture("_MainTex", spriteRenderer.sprite.texture);
        block.SetTexture("_PatternTex", Resources.Load<Texture>(path));

        int style = UnityEngine.Random.Range(0, 2);
        if(style == 1)
        {
            // Reading material gives this renderer its own material copy, so the shader change
            // does not reach other octopuses.
            spriteRenderer.material.shader = Shader.Find("Unlit/PaintShader_CutOut");
        }
        else
        {
            spriteRenderer.material.shader = Shader.Find("Unlit/PaintShader");
        }

        spriteRenderer.SetPropertyBlock(block);
    }

    public override bool TryCatchWithPower(float power)
    {
        // Power must reach hardness times the tangle multiplier. With hardness 70 the first try
        // needs at least 70; a failed try tangles the octopus, so later tries need only 35.
        if (info.fishHardness * isEntangleMultiplier <= power)
        {
            return Catch();
        }
        else
        {
            Entangle();
            return false;
        }
    }


    /// <summary>
    /// 잡혔을 때 연출
    /// 잡혔다고 알려줌
    /// </summary>
    /// <returns>잡혔으면 true, 놓쳤으면 false</returns>
    public override bool Catch()
    {
        SoundSystem.AddEffectSource(SoundSystem.Effect.Catch);

        myAnimator.SetTrigger("doHit");
        // Running tweens are killed first so the punch does not stack on them; it punches by 1.25
        // times the current scale for 0.75 s.
        go.transform.DOKill();
        go.transform.DOPunchScale(go.transform.localScale * 1.25f, 0.75f);

        return true;
    }


    public override void Release()
    {
        SoundSystem.AddEffectSource(SoundSystem.Effect.Catch);

        if (groupComponent == null)
        {
            base.Release();
            return;
        }

        List<int> listExcludeIdex = new List<int>();
        listExcludeIdex.Add(PoolingID);

        // The loop ends only when groupIds empties, and nothing in this loop removes from it; each
        // index released is added to the exclusion list so it is not picked again.
        while (groupComponent.groupIds.Count > 0)
        {
            var index = GameManager.instance.fish.FindGroupAnotherID(groupComponent, listExcludeIdex);
            var fish = GameManager.instance.fish.GOList[index].GetComponent<CatchableObject>();
           
            fish.Release();

            listExcludeIdex.Add(index);
        }

        //파괴할 때 조각내서 파괴되는 느낌을 냄

        var index2 = FishManager.Instance.FindGroupAnotherID(groupComponent, listExcludeIdex);
        var fish2 = GameManager.instance.fish.GOList[index2];

        fish2.GetComponentInChildren<SpriteRenderer>().enabled = true;

        float angleSeparate = 25.0f;
        float moveAngle = 0.0f;
        
        // The piece turns to 25 degrees, shrinks to 0.25 on X and moves to x = 0.25 over 0.125 s,
        // then turns on to 75 degrees and has its tweens killed.
        fish2.GetComponentInChildren<SpriteRenderer>().transform.DORotateQuaternion(Quaternion.Euler(0, 0, moveAngle + angleSeparate), 0.125f);
        fish2.GetComponentInChildren<SpriteRenderer>().transform.DOScaleX(0.25f, 0.125f);
        fish2.GetComponentInChildren<SpriteRenderer>().transform.DOMoveX(0.25f, 0.125f)
            .OnComplete(() => 
                    fish2.GetComponentInChildren<SpriteRenderer>().transform.DORotateQuaternion(
                                            Quaternion.Euler(0, 0, moveAngle + (angleSeparate * 3)), 0.125f).OnComplete(() => fish2.GetComponentInChildren<SpriteRenderer>().transform.DOKill()));

        // Both the piece and this octopus go back to the pool here, without waiting for the
        // tweens.
        FishManager.Instance.PoolingPush(fish2);
        FishManager.Instance.PoolingPush(gameObject);
    }

    /// <summary>
    /// 포인트들 초기화     
    /// </summary>
    public void MakeTargetPos()
    {
        // Target is (-12.5, 0). The return point is x in [-12.5, 0] and y in [-4, 4].
        targetPos = Vector2.left * 12.5f;

        returnPos.x = Random.Range(-12.5f, -0.0f);
        returnPos.y = Random.Range(-4.0f, 4.0f);


        GetComponentInChildren<SpriteRenderer>().transform.rotation = Quaternion.Euler(Vector3.zero);
    }

    /// <summary>
    /// 수영 시작
    /// </summary>
    public void LifeFlow()
    {
        // Only one life coroutine may move the octopus; a new call replaces the old one.
        if (lifeflow != null)
            StopCoroutine(lifeflow);

        lifeflow = StartCoroutine(CoLifeFlow());
    }

    private IEnumerator CoLifeFlow()
    {
        // The first movement starts one frame after LifeFlow is called.
        yield return null;

        float initialLifeTime = info.lifeTime;

        switch (info.id)
        {
            case 1:
                info.speedMax = Random.Range(3.5f, 4.5f);
                info.speedMin = Random.Range(0.4f, 0.8f);
                info.speedRotate = Random.Range(0.4f, 0.8f);

                while (true)
                {
                    speed = info.speedMax;

                    yield return new WaitForSeconds(Random.Range(0.5f, 2.0f));

                    // The octopus only moves while it is right of x = 0.25 and stops there. Later
                    // cycles skip the move and just alternate the two waits.
                    while (0.25f < transform.position.x)
                    {
                        yield return null;
                        transform.position = Vector2.MoveTowards(transform.position, new Vector2(0.25f, transform.position.y), speed * Time.deltaTime);
                    }

                    speed = info.speedMin;

                    yield return new WaitForSeconds(Random.Range(0.5f, 6.0f));
                }

            case 2:
                bool bCount = true;

                info.speedMax = Random.Range(1.1f, 3.5f);
                info.speedMin = 0.25f;
                info.speedRotate = Random.Range(3.45f, 3.55f);

                // A slow octopus of this kind rotates slowly and loses no lifetime when it wraps
                // around.
                if (info.speedMax < 2.25f)
                {
                    info.speedRotate = Random.Range(0.45f, 0.55f);
                    bCount = false;
                }

                while (true)
                {
                    speed = info.speedMax;

                    yield return new WaitForSeconds(3.0f);

                    while (!bTargeting)
                    {
                        yield return null;
                        transform.position = Vector2.MoveTowards(transform.position, targetPos, speed * Time.deltaTime);

                        if (transform.position.x < -12.5f)
                        {
                            transform.position = returnPos;
                            speed = info.speedMin;

                            if (bCount)
                                currentLifeTime -= 1.0f;
                        }
                    }

                    // Lifetime lost while swimming is restored once targeting begins.
                    currentLifeTime = initialLifeTime;
                }

            case 3:
                info.speedMax = Random.Range(4.5f, 5.5f);
                info.speedMin = Random.Range(2.5f, 3.5f);
                info.speedRotate = Random.Range(2.5f, 3.5f);

                // Unlike the other kinds, this loop ends for good when targeting starts, so
                // LifeFlow must be called again to resume swimming.
                while (!bTargeting)
                {
                    if (_state == E.FishState.Swim)
                    {
                        yield return null;
                        transform.position = Vector2.MoveTowards(transform.position, targetPos, speed * Time.deltaTime);
                        continue;
                    }

                    yield return null;
                    // In any state other than Swim, the octopus rises at 15 units/s to y = 5, then
                    // picks new points and swims again.
                    transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x, 5.0f), 15.0f * Time.deltaTime);

                    if (5.0f <= transform.position.y)
                    {
                        MakeTargetPos();
                        _state = E.FishState.Swim;
                    }
                }
                break;
            case 4:
                info.speedMax = 2.5f;
                info.speedMin = 0.25f;
                info.speedRotate = 2.5f;

                while (true)
                {
                    // The return height is chosen once per cycle from the current x. Left of -6.25
                    // it comes back near the bottom, between -5 and -4.
                    if (transform.position.x <= -6.25f)
                    {
                        returnPos.y = Random.Range(-5.0f, -4.0f);
                    }
                    else
                    {
                        returnPos.y = Random.Range(-4.0f, 4.0f);
                    }

                    speed = info.speedMax;

                    yield return new WaitForSeconds(3.0f);

                    while (!bTargeting)
                    {
                        yield return null;
                        transform.position = Vector2.MoveTowards(transform.position, targetPos, speed * Time.deltaTime);

                        if (transform.position.x < -12.5f)
                        {
                            transform.position = returnPos;
                            speed = info.speedMin;
                            currentLifeTime -= 1.0f;

                            // After a wrap the cycle restarts, so the octopus waits 3 s at
                            // speedMax before moving again.
                            break;
                        }
                    }
                }

            default:
                break;
        }
    }

    //시즌2 에서 추가되는 형광문어의 경우 수영소리를 다르게 함
    static float GetSwimSfxVolume(int id)
    {
        float volume = SoundSystem.Effect.FishSwim.DefaultVolume();
        // Id 3 always plays at 0.5, whatever the default volume is.
        if (id == 3) return 0.5f;
        else return volume;
    }

    public void Swim()
    {
        float start = 0f;
        float end = 3.5f;
        float RandomNum = Random.Range(start, end);
        // The small values are lifted so the pitch (1 + RandomNum) starts near 1.15. For example,
        // 0.02 becomes 0.17, giving pitch 1.17. No value leaves its band after the lift, because
        // even the largest lifted value stays below 0.7.
        if(RandomNum < 0.05)
        {
            RandomNum += 0.15f;
        }
        else if(RandomNum < 0.3)
        {
            RandomNum += 0.1f;
        }
        else if(RandomNum < 0.65f)
        {
            RandomNum += 0.05f;
        }

        // About 2.7 of the 3.5 range, roughly 77 percent, plays the plain swim sound; the other
        // bands pick Swim2, Swim3 or Swim4.
        if (RandomNum <= 2.7f)
        {
            float currentVolume = GetSwimSfxVolume(info.id);
            var node = SoundSystem.AddEffectSource(SoundSystem.Effect.FishSwim, currentVolume, 1f + RandomNum);
            node.src.loop = true;
            node.src.clip = SoundSystem.Effect.FishSwim.AudioClips[0];
            node.src.Play();
        }
        else if (RandomNum <= 2.9f)
        {
            float currentVolume = GetSwimSfxVolume(info.id);
            var node = SoundSystem.AddEffectSource(SoundSystem.Effect.Swim2, currentVolume, 1f + RandomNum);
            node.src.loop = true;
            node.src.clip = SoundSystem.Effect.Swim2.AudioClips[0];
            node.src.Play();
        }
        else if (RandomNum <= 3.2f)
        {
            float currentVolume = GetSwimSfxVolume(info.id);
            var node = SoundSystem.AddEffectSource(SoundSystem.Effect.Swim3, currentVolume, 1f + RandomNum);
            node.src.loop = true;
            node.src.clip = SoundSystem.Effect.Swim3.AudioClips[0];
            node.src.Play();
        }
        else if (RandomNum <= 3.5f)
        {
            float currentVolume = GetSwimSfxVolume(info.id);
            var node = SoundSystem.AddEffectSource(SoundSystem.Effect.Swim4, currentVolume, 1f + RandomNum);
            node.src.loop = true;
            node.src.clip = SoundSystem.Effect.Swim4.AudioClips[0];
            node.src.Play();
        }
        else
        {
            float currentVolume = GetSwimSfxVolume(info.id);
            var node = SoundSystem.AddEffectSource(SoundSystem.Effect.FishSwim, currentVolume, 1f + RandomNum);
            node.src.loop = true;
            node.src.clip = SoundSystem.Effect.FishSwim.AudioClips[0];
            node.src.Play();
        }

        speed = info.speedMax;
    }


    /// <summary>
    /// 지정한 만큼 문어를 기절시킨다.
    /// </summary>
    /// <param name="time">기절 시킬 시간</param>
    public void Stun(float time = 1.0f)
    {
        // Stopping a running stun leaves bStun true, so it is cleared here; otherwise the new
        // CoStun would see bStun set, skip its body, and never restore speed or animator speed.
        if (stun != null)
        {
            StopCoroutine(stun);
            bStun = false;
        }

        stun = StartCoroutine(CoStun(time));
    }

    private IEnumerator CoStun(float time)
    {
        if (bStun == false)
        {
            bStun = true;
            speed = 0.0f;
            myAnimator.speed = 0.0f;

            yield return new WaitForSeconds(time);

            // Coming out of a stun restores the tangled speed and animator speed if tangled, so a
            // stun does not undo Entangle.
            bStun = false;
            if (isEntangle == true)
            {
                speed = 0.35f * info.speedMax;
                myAnimator.speed = 1.45f;
            }
            else
            {
                speed = info.speedMax;
                myAnimator.speed = 1.0f;
            }
        }
    }

    /// <summary>
    /// 목표 좌표와 인력봉 하단 좌표를 지정함.
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="targeting"></param>
    public void Targeting(Vector3 pos, bool targeting = true)
    {
        // Passing false keeps the last target; only true replaces it. True ends the swim loops of
        // kinds 2, 3 and 4 but not kind 1.
        bTargeting = targeting;

        if (bTargeting)
        {
            targetPos = pos;
        }
    }


    /// <summary>
    /// 딜레이 있이 상태를 변경시킨다.
    /// </summary>
    /// <param name="delay">딜레이 있는 시간</param>
    /// <param name="changeState">변경할 상태</param>
    public void ChangeStateDelay(float delay, E.FishState changeState)
    {
        // Only the last requested change is applied; an earlier pending one is cancelled.
        if (changeStateDelay != null)
            StopCoroutine(changeStateDelay);

        changeStateDelay = StartCoroutine(CoChangeStateDelay(delay, changeState));
    }

    private IEnumerator CoChangeStateDelay(float delay, E.FishState changeState)
    {
        yield return new WaitForSeconds(delay);

        _state = changeState;
    }



    public void SetExpression(FishExpression type)
    {
        // Each expression also replaces id, hardness and weight; Jeogi is the hardest, at 80.
        info.fishExpression = (int)type;

        switch (type)
        {
            case FishExpression.Normal:                                                                     //일반
                GetComponentInChildren<Animator>().SetInteger("expression", (int)FishExpression.Normal);
                info.id = (int)FishID.Fish45_Octopus_Normal;
                info.fishHardness = 70f;
                weight = 5f;
                break;
            case FishExpression.Jeogi:
                GetComponentInChildren<Animator>().SetInteger("expression", (int)FishExpression.Jeogi);     //저기
                info.id = (int)FishID.Fish46_Octopus_Angry;
                info.fishHardness = 80f;
                weight = 10f;
                break;
            case FishExpression.Jeolbbeol:                                                                  //절뻘
                GetComponentInChildren<Animator>().SetInteger("expression", (int)FishExpression.Jeolbbeol);
                info.id = (int)FishID.Fish47_Octopus_Sad;
                info.fishHardness = 60f;
                weight = 5f;
                break;
            default:
                break;
        }
    }


    private void OnValidate()
    {
        // Runs in the editor when inspector values change, keeping speed in step with
        // info.speedMax.
        speed = info.speedMax;
    }

    /// <summary>
    /// An octopus that has once held on to a harpoon too weak for it is tangled: slower, and taken
    /// with half the power after that.
    /// </summary>
    private float isEntangleMultiplier => isEntangle ? 0.5f : 1f;

    private void Entangle()
    {
        // Tangling happens once; repeated failed catches do not slow it further.
        if (isEntangle)
            return;
        isEntangle = true;
        // With speedMax 2.5 a tangled octopus moves at 0.875, and its animation plays at 1.45
        // times.
        speed = 0.35f * info.speedMax;
        myAnimator.speed = 1.45f;
        MyUtill.Log("octopus entangled: " + info.id);
    }

    private GameObject go => gameObject;

    /// <summary>
    /// The pieces a big octopus is pooled as (none for a single one), its pool index and its weight.
    /// </summary>
    public class Group
    {
        public List<int> groupIds = new List<int>();
    }

    public Group groupComponent;
    private int PoolingID => objectNumber;
    public float weight;

    public override float price => info.price;
}
