/*
 * Drives a catchable jellyfish: Init fills its info and sprites, LifeFlow ages it through two
 * later looks and then releases it, and FishAction runs a 0.1-second loop that picks targets,
 * counts frenzies and calls Swim. FixedUpdate moves it toward targetPos while moving is set and no
 * stun, shock or freeze flag holds. Stun, Shock and Ice pause the movement or the loop for a time
 * with animation and tint changes, then restore them. Catch and Release each stop coroutines it
 * started.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using SRDebugger.Internal;
using UnityEngine.Events;

public class Jellyfish : CatchableObject
{
    public Fish.Info info;

    float _speed;
    public Animator myAnimator;

    private Vector2 targetPos;
    private Vector2 returnPos;

    private float curActionDelay;

    private bool bTargeting = false;

    private float currentLifeTime;

    /// <summary>
    /// frenzyTime is the time left in the current frenzy, reloaded from info.lifeSpan as each
    /// frenzy starts; frenzyActionDelay spaces retargets within it.
    /// </summary>
    float frenzyTime;
    float frenzyActionDelay;

    bool isKing;

    public SpriteRenderer effectSpriteRenderer;
    public Transform effectParticle;
    public GameObject iceEffect;

    //common
    public SpriteRenderer lighteffectSpriteRenderer;
    public Transform lightEffectTransform;
    public Transform effectParticle_ice;

    private E.FishState _state;

    private float speed
    {
        get { return _speed; }
        set { _speed = value; }
    }
    public E.FishState state
    {
        get { return _state; }
        set { _state = value; }
    }

    private float stopPos;

    /// <summary>
    /// Copies the arguments into info before building the sprites, because filename reads
    /// info.filename.
    /// </summary>
    public void Init(
        int _id,
        int _name,
        string _filename,
        E.FishSize _size,
        float _length,
        float _speedMax,
        float _speedMin,
        float _speedRotate,
        float _size_width,
        float _size_height,
        float _life_time,
        float _sizeWeight = 0f,
        float _actionDelay = 1f,
        float _price = 5f,
        float _fishHardness = 50f)
    {
        info.id = _id;
        info.name = _name;
        info.filename = _filename;
        info.size = _size;
        info.length = _length;
        info.speedMax = _speedMax;
        info.speedMin = _speedMin;
        info.speedRotate = _speedRotate;
        info.size_width = _size_width;
        info.size_height = _size_height;
        info.life_time = _life_time;
        info.sizeWeight = _sizeWeight;
        info.actionDelay = _actionDelay;
        info.price = _price;
        info.fishHardness = _fishHardness;

        loadedFilename = _filename;
        SetSprite();
    }

    Coroutine lifeflow;
    Coroutine fishAction;
    Coroutine stun;

    Color shockColor;

    Coroutine shock;

    void SetSprite()
    {
        // members[0] is the same renderer as sprRenderer, so this sprite is replaced two lines
        // down by a copy of its texture region with a centered pivot, and the outline gets that
        // copy.
        members[0].sprite = ResourceManager.GetSprite(filename);

        Vector2 pivot = new Vector2(0.5f, 0.5f);
        sprRenderer.sprite = Sprite.Create(members[0].sprite.texture, members[0].sprite.rect, pivot);

        sprRenderer.sprite.name = filename;

        outline.sprite = members[0].sprite;//OutLine

        var otherSprite = ResourceManager.GetSprite(filename + "_shadow");
        this.matchingShadow.sprite = otherSprite;
        rope._upEyeSprite = ResourceManager.GetSprite(filename + "_fish_eye_up");
        rope._downEyeSprite = ResourceManager.GetSprite(filename + "_fish_eye_down");
        // The collider takes the sprite's pixel size at 100 pixels per unit: a 200×150 rect gives
        // 2×1.5.
        _box.size = new Vector2(sprRenderer.sprite.rect.width, sprRenderer.sprite.rect.height) * 0.01f;
    }

    public override bool TryCatchWithPower(float power)
    {
        // Catching needs power at least equal to hardness: with the default 50, power 49.9 fails
        // and 50 succeeds.
        if (power < info.fishHardness)
            return false;

        return true;
    }

    public override bool Catch()
    {
        effectSpriteRenderer.enabled = false;
        effectParticle.gameObject.SetActive(false);

        state = E.FishState.caught;

        // Stopping the life coroutine keeps it from overwriting the caught state with two or
        // three, or releasing the jellyfish later.
        if (lifeflow != null)
            StopCoroutine(lifeflow);
        if (shock != null)
            StopCoroutine(shock);

        // Killing tweens by target ends a shock or ice fade still running on the renderer, which
        // would otherwise finish after the white reset below and recolor it.
        DOTween.Kill(this.transform);
        DOTween.Kill(this.sprRenderer);

        AnimationControl_Stop("Jiggling");
        AnimationControl_Stop("Rotating");

        foreach (Layers layer in System.Enum.GetValues(typeof(Layers)))
            sprRenderer.color = new Color(1, 1, 1);


        return true;
    }

    public override void Release()
    {
        base.Release();

        // Clearing each handle after stopping it lets the null checks here, in Catch and in CoStun
        // tell that nothing is running.
        if (lifeflow != null)
        {
            StopCoroutine(lifeflow);
            lifeflow = null;
        }
        if (fishAction != null)
        {
            StopCoroutine(fishAction);
            fishAction = null;
        }
        if (stun != null)
        {
            StopCoroutine(stun);
            stun = null;
        }
    }

    public void MakeTargetPos()
    {
        Vector2 vec;
        // Draws x between 1 and 3 when the jellyfish is at x >= 0, or between -1 and -3 otherwise,
        // and y between -3 and 3, retrying until the point lies inside the AreaConst game bounds
        // widened by 0.1. The point is a position in the parent's space, since FixedUpdate moves
        // localPosition toward it, not an offset.
        do
        {
            if (this.transform.position.x >= 0)
            {
                vec = new Vector2(MyUtill.Rand(1f, 3f), MyUtill.Rand(-3f, 3f));
            }
            else
            {
                vec = new Vector2(MyUtill.Rand(-1f, -3f), MyUtill.Rand(-3f, 3f));
            }
        } while ((vec.x < AreaConst.MAX_X_ANI_GAME + 0.1f &&
            vec.x > AreaConst.MIN_X_ANI_GAME - 0.1f &&
            vec.y < AreaConst.MAX_Y_ANI_GAME + 0.1f &&
            vec.y > AreaConst.MIN_Y_ANI_GAME - 0.1f) == false);

        targetPos = vec;

        returnPos = this.transform.localPosition;
        // Setting moving hands control to FixedUpdate, which steps toward targetPos, and to Swim,
        // which clears it on arrival.
        moving = true;

        AnimationControl_Stop("Jiggling_Ani");
        AnimationControl_Play("Rotating_SpeedUp");
    }

    public void LifeFlow()
    {
        lifeflow = StartCoroutine(CoLifeFlow());
    }

    /// <summary>
    /// currentLifeTime is the loop variable, which steps by 0.01 for each 0.01-second wait, so it
    /// ends near life_time × 2 + 1. Example: life_time 5 gives about 1100 iterations and a final
    /// currentLifeTime near 11.
    /// </summary>
    IEnumerator CoLifeFlow()
    {
        for (float i = 0.0f; i < info.life_time * 2 + 1; i += 0.01f)
        {
            currentLifeTime = i;

            // k_3 is checked before k_2, so once both thresholds are passed the later look wins.
            // Example: life_time 5 with k_2 = 2 and k_3 = 1.25 gives thresholds 5 and 8, so state
            // two after i passes 5 and state three after 8. A missing key reads as 0, and for a
            // positive life_time the division gives infinity, so that stage never comes.
            if ((info.life_time * 2f) / ConstantContainer.GetValue("game_flow", "k_3") < currentLifeTime)
            {
                e_state.str = "ThreeTimes";
                sr.Load(e_state);
                state = E.FishState.three;
            }
            else if ((info.life_time * 2f) / ConstantContainer.GetValue("game_flow", "k_2") < currentLifeTime)
            {
                e_state.str = "TwoTimes";
                sr.Load(e_state);
                state = E.FishState.two;
            }

            yield return new WaitForSeconds(0.01f);
        }

        Release();
    }

    public void FishAction()
    {
        fishAction = StartCoroutine(CoFishAction());
    }

    IEnumerator CoFishAction()
    {
        // Waits for play to begin, then ticks every 0.1 s until the game leaves Playing; running
        // again takes another FishAction call, as CoStun and CoShock make.
        yield return new WaitUntil(() => GameManager.instance.state == E.IngameState.Playing);

        while (GameManager.instance.state == E.IngameState.Playing)
        {
            yield return new WaitForSeconds(0.1f);

            // Unity's == reports a destroyed object as null, so the loop ends if the jellyfish is
            // destroyed during the wait.
            if (this == null)
                yield break;

            // With frenzy time left, the clock counts down and a new target is drawn each time
            // frenzyActionDelay drops below 0, then about every 0.5 s.
            if (frenzyCount > 0)
            {
                if (frenzyTime > 0)
                {
                    frenzyTime -= 0.1f;

                    if (frenzyActionDelay < 0)
                    {
                        frenzyActionDelay = 0.5f;
                        MakeTargetPos();
                    }
                    else
                        frenzyActionDelay -= 0.1f;
                }
            }

            // Checked before the reload below, so it fires on any tick with frenzyTime at or below
            // 0, including the first one.
            if (frenzyTime <= 0 && isKing)
            {
                state = E.FishState.four;
                isKing = false;
            }
            //보정
            if (frenzyTime <= 0 && frenzyCount > 0)
            {
                // Each frenzy spends one count as it starts: with frenzyCount 2 and lifeSpan 5,
                // the first tick leaves count 1 and frenzyTime 5, which the clock above runs down
                // over about 50 ticks.
                frenzyCount--;
                frenzyTime = info.lifeSpan;
            }

            // Idle retargeting needs both the delay run out and the current trip ended; the next
            // delay is drawn between 2 and info.actionDelay, or lifeSpan - 2 during a frenzy.
            // Otherwise the delay keeps counting down, even while moving.
            if (curActionDelay < 0 && moving == false)
            {
                MakeTargetPos();

                if (frenzyCount > 0)
                    curActionDelay = MyUtill.Rand(2, info.lifeSpan - 2f);
                else
                    curActionDelay = MyUtill.Rand(2, info.actionDelay);
            }
            else
                curActionDelay -= 0.1f;
            Swim();
        }
    }

    public void Swim()
    {
        if (moving)
        {
            // A fresh speed is drawn on each call, 4 above a value between speedMin and speedMax;
            // FixedUpdate uses it for its step.
            _speed = MyUtill.Rand(info.speedMin, info.speedMax) + 4;

            // Example: at speed 6 it counts as arrived within 0.12 units of the target.
            if (speed * 0.02f >= Vector2.Distance(transform.localPosition, targetPos))
            {
                AnimationControl_Play("Jiggling_Ani");
                AnimationControl_PlayConsiderSpeed("Rotating");
                if (rope.catched)
                {
                    rope.CatchedComplete();
                }
                moving = false;
            }

            // Lerp's factor is clamped at 1, so at 0.02 s per frame states one and three move the
            // speed 60% of the way toward Time.timeScale per call and two and four 10%. Example: 1
            // toward 0.5 in state two gives 0.95.
            switch (state)
            {
                default:
                case E.FishState.one:
                    speedManager.time_speed = Mathf.Lerp(speedManager.time_speed, Time.timeScale, 30 * Time.deltaTime);
                    break;
                case E.FishState.two:
                    speedManager.time_speed = Mathf.Lerp(speedManager.time_speed, Time.timeScale, 5 * Time.deltaTime);
                    break;
                case E.FishState.three:
                    speedManager.time_speed = Mathf.Lerp(speedManager.time_speed, Time.timeScale, 30 * Time.deltaTime);
                    break;
                case E.FishState.four:
                    speedManager.time_speed = Mathf.Lerp(speedManager.time_speed, Time.timeScale, 5 * Time.deltaTime);
                    break;
            }
        }
    }

    public void Stun(float time = 1.0f)
    {
        stun = StartCoroutine(CoStun(time));
    }

    IEnumerator CoStun(float time)
    {
        // Stopping the loop halts retargeting and bStunned halts movement for the stun's length;
        // FishAction then starts a fresh loop, which waits for Playing again.
        if (fishAction != null)
            StopCoroutine(fishAction);

        AnimationControl_Stop("Jiggling_Ani");
        AnimationControl_Play("Rotating_SpeedUp");

        bStunned = true;

        yield return new WaitForSeconds(time);

        bStunned = false;

        AnimationControl_Play("Jiggling_Ani");
        AnimationControl_PlayConsiderSpeed("Rotating");

        FishAction();
    }

    public override void FixedRope(Rope rope)
    {
    }

    public void Ice(Rope rope, float time)
    {
        // Turning the effect object off and on again re-enables it, so a repeated Ice starts it
        // anew.
        iceEffect.gameObject.SetActive(false);
        iceEffect.gameObject.SetActive(true);
        StartCoroutine(CoIce(rope, time));
    }

    public void Shock(Rope rope, float time)
    {
        shock = StartCoroutine(CoShock(rope, time));

        shockColor.r = Random.Range(0f, 1f);
        shockColor.g = Random.Range(0f, 1f);
        shockColor.b = Random.Range(0f, 1f);
    }

    IEnumerator CoShock(Rope rope, float time)
    {
        bShocked = true;

        if (fishAction != null)
            StopCoroutine(fishAction);

        AnimationControl_Stop("Jiggling_Ani");
        AnimationControl_Play("Rotating_SpeedUp");

        // Each pass kills the renderer's running color tween and starts a 0.1 s fade to
        // shockColor; the completion callback sets the exact color.
        foreach (e_Stage layer in System.Enum.GetValues(typeof(e_Stage)))
        {
            sprRenderer.DOKill();
            sprRenderer.DOColor(new Color(shockColor.r, shockColor.g, shockColor.b), 0.1f).OnComplete(() =>
            {
                sprRenderer.color = new Color(shockColor.r, shockColor.g, shockColor.b);
            });
        }

        yield return new WaitForSeconds(time);

        AnimationControl_Play("Jiggling_Ani");
        AnimationControl_PlayConsiderSpeed("Rotating");

        foreach (e_Stage layer in System.Enum.GetValues(typeof(e_Stage)))
            sprRenderer.color = new Color(1, 1, 1);

        bShocked = false;

        FishAction();
    }

    IEnumerator CoIce(Rope rope, float time)
    {
        // bFreeze stops movement in FixedUpdate, but the action loop keeps running and may still
        // pick targets, reached only after the thaw.
        bIced = true;
        bFreeze = true;

        AnimationControl_Stop("Jiggling");

        foreach (e_Stage layer in System.Enum.GetValues(typeof(e_Stage)))
        {
            sprRenderer.DOKill();
            sprRenderer.DOColor(new Color(11f / 255f, 136f / 255f, 180f / 255f), 0.3f).OnComplete(() => { sprRenderer.color = new Color(11f / 255f, 136f / 255f, 180f / 255f); });
        }

        yield return new WaitForSeconds(time);

        AnimationControl_Play("Jiggling");

        foreach (e_Stage layer in System.Enum.GetValues(typeof(e_Stage)))
            sprRenderer.color = new Color(1, 1, 1);

        bIced = false;
        bFreeze = false;
    }

    /// <summary>
    /// Goes for what draws it (the bait) at pos.
    /// </summary>
    public void Targeting(Vector3 pos)
    {
        bTargeting = true;
        targetPos = pos;
        // Unlike MakeTargetPos this skips the bounds check and animation changes; Swim clears
        // moving on arrival as usual.
        moving = true;
    }

    private void OnValidate()
    {

    }

    /// <summary>
    /// The prefab's parts under the names this class uses: the body (members[0]) with its outline,
    /// shadow and collider, and the rope whose eyes show the jellyfish's.
    /// </summary>
    public SpriteRenderer outline;
    public SpriteRenderer matchingShadow;
    public Rope rope;
    /// <summary>
    /// sprRenderer and members[0] are both the inherited spriteRenderer; _box is the inherited
    /// collider as a BoxCollider2D, or null if it is another kind.
    /// </summary>
    private SpriteRenderer sprRenderer => spriteRenderer;
    private SpriteRenderer[] members => new[] { spriteRenderer };
    private BoxCollider2D _box => myCollider as BoxCollider2D;
    private string filename => info.filename;
    private string loadedFilename;

    /// <summary>
    /// moving: on its way to targetPos; frenzyCount: frenzies left; the shock, ice and stun marks.
    /// </summary>
    private bool moving;
    private int frenzyCount;
    private bool bStunned;
    private bool bShocked;
    private bool bIced;
    private bool bFreeze;

    /// <summary>
    /// The animation speed, eased toward the game's time scale as the jellyfish swims.
    /// </summary>
    private class SpeedManager
    {
        public float time_speed = 1f;
    }
    private SpeedManager speedManager = new SpeedManager();

    private void AnimationControl_Play(string stateName)
    {
        myAnimator.speed = 1f;
        myAnimator.Play(stateName);
    }

    private void AnimationControl_PlayConsiderSpeed(string stateName)
    {
        myAnimator.speed = speedManager.time_speed;
        myAnimator.Play(stateName);
    }

    private void AnimationControl_Stop(string stateName)
    {
        // Stops by setting the animator's speed to 0, and only when layer 0 is in that state;
        // otherwise the call does nothing. The Play helpers set the speed again.
        if (myAnimator.GetCurrentAnimatorStateInfo(0).IsName(stateName))
            myAnimator.speed = 0f;
    }

    /// <summary>
    /// The look of its life stage ("TwoTimes", "ThreeTimes"), loaded onto the body as the sprite
    /// "<file>_<look>".
    /// </summary>
    private class StageLook
    {
        public string str;
    }
    private StageLook e_state = new StageLook();
    /// <summary>
    /// sr is this jellyfish, so sr.Load calls the private Load below with the shared e_state.
    /// </summary>
    private Jellyfish sr => this;

    private void Load(StageLook look)
    {
        string lookName = filename + "_" + look.str;
        // Skipping on a matching name keeps CoLifeFlow's per-tick calls from reloading and logging
        // again.
        if (sprRenderer.sprite != null && sprRenderer.sprite.name == lookName)
            return;
        sprRenderer.sprite = ResourceManager.GetSprite(lookName);
        MyUtill.Log("jellyfish " + info.id + ": " + look.str);
    }

    /// <summary>
    /// On its way it moves one fixed step at its speed (Swim counts it there within a step).
    /// </summary>
    private void FixedUpdate()
    {
        // MoveTowards never overshoots targetPos, so the step ends exactly on it.
        if (moving && !bStunned && !bShocked && !bFreeze)
            transform.localPosition = Vector2.MoveTowards(transform.localPosition, targetPos, speed * Time.fixedDeltaTime);
    }

    private enum e_Stage
    {
        one,
        two,
        three,
        four
    }

    private enum Layers
    {
        Body
    }

    public override float price => info.price;
}
