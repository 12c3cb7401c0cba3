/*
 * A swimming crawler fish that the diver can stun and then catch. Init fills its Fish.Info and
 * rigidbody from table values, and FixedUpdate calls Move every physics step to steer velocity
 * toward targetPos. Two coroutines drive its behaviour: CoLifeFlow counts down the lifetime,
 * switches to a faster frenzy at half of it and, once it has run out, releases the fish.
 * CoFishAction repeatedly picks a new target and plays a notice, attack and return cycle. Stun,
 * Catch, Release and Targeting change the shared state field, which Move and both coroutines read
 * to decide whether to act.
 */
using System;
using System.Collections;
using UnityEngine;
using static E;

public class Crawler : CatchableObject
{
    public Fish.Info info;

    private float _speed = 4f;
    public Animator myAnimator;
    private Vector2 targetPos;
    private Vector2 returnPos;

    /// <summary>
    /// Seconds left before CoFishAction starts its next attack cycle. It counts down each frame and
    /// is reset by Targeting, by the end of a cycle, or to 1 on reaching a target.
    /// </summary>
    private float curActionDelay;
    /// <summary>
    /// Flips each time the crawler comes within 0.5 of targetPos. While it is false, Move replaces
    /// the target with returnPos.
    /// </summary>
    private bool _bTargeting;
    public bool bStun = false;

    // Lifecycle
    private float currentLifeTime;
    // frenzy
    private float frenzyTime = 0f;
    /// <summary>
    /// Extra range for the attack length used in frenzy. It stays 0 until CoLifeFlow sets it to 70%
    /// of actionDelay.
    /// </summary>
    private float frenzyActionDelay = 0f;
    /// <summary>
    /// Set once frenzy has been applied, so the speed boost is not added again on every frame.
    /// </summary>
    private bool isKing = false;
    /// <summary>
    /// Facing sign taken from horizontal velocity and used as the sign of the x scale. Mathf.Sign
    /// gives 1 for zero, so a still crawler faces the positive side.
    /// </summary>
    float dir = 1;
    float speed
    {
        get => _speed;
        set => _speed = value;
    }
    bool bTargeting
    {
        get => _bTargeting;
        set => _bTargeting = value;
    }

    private E.FishState _state = FishState.Moving;
    public E.FishState state
    {
        get => _state;
        set => _state = value;
    }

    private Coroutine lifeflow;
    private Coroutine fishAction;
    private Coroutine stun = null;

    public void Init(int _id, int _name, string _filename, float _length, float _speedMax, float _speedMin, float _speedRotate,
                    float _size_width, float _size_height, float _life_time, float _sizeWeight = 0f, float _actionDelay = 1f,
                    float _price = 5f, float _fishHardness = 50f)
    {
        // Info keeps the table values together with this object's number. Move and the coroutines
        // read speed, actionDelay and state from it.
        info = new Fish.Info(_id, objectNumber, _name, _filename, _length, _speedMax, _speedMin, _speedRotate,
                            _size_width, _size_height, _life_time, _sizeWeight, _actionDelay, _price, _fishHardness);

        gameObject.name = objectNumber + "_" + _filename;

        // grade 별로 최소,최대 무게를 다르게 설정해준다.
        switch ((E.FishGrade)info.grade)
        {
            // Mass is drawn at random from a band that rises with grade, and drag is fixed per
            // grade.
            case E.FishGrade.SMALL:
                myRigidbody.mass = UnityEngine.Random.Range(0.01f, 1.5f);
                myRigidbody.drag = 100f;
                break;
            case E.FishGrade.MEDIUM:
                myRigidbody.mass = UnityEngine.Random.Range(1.5f, 4f);
                myRigidbody.drag = 200f;
                break;
            case E.FishGrade.LARGE:
                myRigidbody.mass = UnityEngine.Random.Range(4f, 6f);
                myRigidbody.drag = 8f;
                break;
            case E.FishGrade.BOSS:
                myRigidbody.mass = UnityEngine.Random.Range(6f, 10f);
                myRigidbody.drag = 10f;
                break;
        }

        hardness = _fishHardness;
        currentLifeTime = _life_time;
        // Frenzy starts when half the lifetime remains; for example, a 20 s lifetime enters frenzy
        // with 10 s left.
        frenzyTime = _life_time * 0.5f;
    }

    #region Init
    private void SetSprite()
    {
    }
    #endregion

    /// <summary>
    /// Power and hardness are ignored here. Only a stunned crawler can be taken, which ends the
    /// stun, returns it to Moving and hands it back through the base onDead callback.
    /// </summary>
    public override bool TryCatchWithPower(float power)
    {
        if (state == E.FishState.Stunned)
        {
            StopCoroutine(stun);
            state = E.FishState.Moving;
            Release();
            myAnimator.speed = 1f;
            return true;
        }
            
        return false;
        
    }

    public override bool Catch()
    {
        if (base.Catch() == false) return false;

        // Freezes the facing at the 0.4 scale Move uses, since Move stops steering once the state
        // is Catched.
        myTransform.localScale = new Vector3(dir * 0.4f, 0.4f, 1f);

        // Ends any running stun. CoStun froze the animator, so its speed is restored below.
        if (stun != null)
        {
            StopCoroutine(stun);

        }
        if(state == FishState.Stunned) 
            myAnimator.speed = 1f;

        myRigidbody.angularVelocity = 0f;
        myAnimator.SetInteger("state", 1);

        // Stops the lifetime and attack coroutines, so a caught crawler no longer enters frenzy,
        // expires or attacks.
        if (lifeflow != null) StopCoroutine(lifeflow);
        if (fishAction != null) StopCoroutine(fishAction);

        state = FishState.Catched;
        SetExpression(E.FishExpression.Catched);

        bStun = false;


        // The UI shows Bigfoot ruby and pearl rewards at the moment of the catch.
        if (rewardType == ResourceType.BIGFOOT_RUBY)
        {
            UIManager.Instance.ShowItem(ResourceType.BIGFOOT_RUBY);
        }
        else if (rewardType == ResourceType.BIGFOOT_PEARL)
        {
            UIManager.Instance.ShowItem(ResourceType.BIGFOOT_PEARL);
        }

        return true;
    }

    public override void Release()
    {
        // Resets state, tint and physics before the base Release invokes the onDead callback.
        state = FishState.Moving;
        SetExpression(E.FishExpression.Normal);

        if(myRigidbody != null)
        {
            myRigidbody.angularVelocity = 0f;
            myRigidbody.gravityScale = 0f;
            myRigidbody.velocity = Vector2.zero;
            myRigidbody.rotation = 0f;
        }

        base.Release();
    }

    public void MakeTargetPos()
    {
        // Integer Random.Range excludes its maximum, so the x offset is 1.0 to 2.9 and the y
        // offset 0.5 to 2.9, always up and toward positive x.
        float randX = UnityEngine.Random.Range(10, 30) * 0.1f;
        float randY = UnityEngine.Random.Range(5, 30) * 0.1f;

        // The current position becomes the return point, and both points pass through MapManager
        // before use.
        returnPos = new Vector2(myRigidbody.position.x, myRigidbody.position.y);
        targetPos = new Vector2(myRigidbody.position.x + randX, myRigidbody.position.y + randY);

        targetPos = MapManager.Instance.RandomPosOnMap(targetPos);
        returnPos = MapManager.Instance.RandomPosOnMap(returnPos);
    }

    public void LifeFlow()
    {
        // Restarts the lifetime coroutine instead of running a second copy.
        if (lifeflow != null)
            StopCoroutine(lifeflow);
        lifeflow = StartCoroutine(CoLifeFlow());
    }
    IEnumerator CoLifeFlow()
    {
        yield return new WaitForSeconds(0.1f);
        while (true)
        {
            yield return null;

            // While tied to a rope, the lifetime is paused rather than counted down.
            if (_fixedRopeNow == true)
                continue;

            if (currentLifeTime <= 0)
            {
                break;
            }

            // Frenzy is applied once. With speedMax 4, speed rises by 1 and speedMax becomes 7.2,
            // and attacks gain an extra range of 70% of actionDelay.
            if (currentLifeTime <= frenzyTime && !isKing)
            {
                info.speed += (info.speedMax * 0.25f);
                info.speedMax += (info.speedMax * 0.8f);
                frenzyActionDelay = info.actionDelay * 0.7f;
                myAnimator.SetFloat("Move", 1.5f);
                isKing = true;
            }

            currentLifeTime -= Time.deltaTime;
        }

        // After the lifetime runs out, Release is called once per second for as long as this
        // coroutine runs, skipping seconds while info.state is ANIMATION.
        while (true)
        {
            yield return new WaitForSeconds(1f);
            if (info.state == Fish.State.ANIMATION)
            {
                continue;
            }
            Release();
        }
    }

    public void FishAction()
    {
        fishAction = StartCoroutine(CoFishAction());
    }

    IEnumerator CoFishAction()
    {
        yield return new WaitForSeconds(0.5f);
        SetExpression(FishExpression.Normal);
        float rand;
        while (state != E.FishState.Dead)
        {
            yield return null;

            if (_fixedRopeNow == true)
                continue;

            // Counting pauses while roped. When it reaches zero, an attack cycle runs.
            curActionDelay -= Time.deltaTime;
            if (curActionDelay <= 0f)
            {
                // rand lengthens the red attack phase. With actionDelay 2 and no frenzy it is 0 to
                // 2, so the phase lasts 1 to 3 s.
                rand = UnityEngine.Random.Range(0, info.actionDelay + frenzyActionDelay);

                // A stunned crawler leaves curActionDelay at or below zero, so the check repeats
                // each frame and the cycle starts as soon as the stun ends.
                if (state != E.FishState.Stunned)
                {
                    // In frenzy the extra length comes only from frenzyActionDelay, which is 0
                    // until CoLifeFlow has applied frenzy.
                    if (currentLifeTime <= frenzyTime)
                    {
                        rand = UnityEngine.Random.Range(0, frenzyActionDelay);
                    }

                    // 공격 알림 높음
                    SetExpression(E.FishExpression.Notice);
                    yield return new WaitForSeconds(0.3f);
                    MakeTargetPos();
                    state = E.FishState.Targeting;
                    SetExpression(E.FishExpression.Attack);
                    myAnimator.speed = 1.75f;

                    yield return new WaitForSeconds(1.0f + rand);
                    SetExpression(E.FishExpression.Normal);
                    state = E.FishState.Moving;
                    myAnimator.speed = 1f;

                    // The next cycle waits between 1 and 1.5 times actionDelay.
                    curActionDelay = UnityEngine.Random.Range(info.actionDelay, info.actionDelay * 1.5f);
                }
            }
        }
    }

    public void Move()
    {
        if (state == E.FishState.Dead)
        {
            myRigidbody.velocity = Vector2.zero;

            return;
        }

        // During an animation the body holds still. The animation root is shown once it is back at
        // its resting local position.
        if (info.state == Fish.State.ANIMATION)
        {
            if (info.animRoot.transform.localPosition == info.animRootPos)
            {
                info.animRoot.gameObject.SetActive(true);

            }
            myRigidbody.velocity = Vector2.zero;
            return;
        }
        if (state == E.FishState.Catched || state == E.FishState.Stunned)
        {
            myRigidbody.velocity = Vector2.zero;
            return;
        }


        dir = Mathf.Sign(myRigidbody.velocity.x);

        // delta is taken before the return target is swapped in below, so the non-returning branch
        // still steers by the old target on this step.
        Vector2 delta = targetPos - myRigidbody.position;
        Vector2 nowDelta = myRigidbody.position - targetPos;

        // Arrival is a 0.5 box on each axis. A first arrival while targeting switches to Returning
        // and sets the next action delay to 1 s.
        if (Mathf.Abs(delta.x) <= 0.5f && Mathf.Abs(delta.y) <= 0.5f)
        {
            if (bTargeting == true && state != E.FishState.Returning)
            {
                state = E.FishState.Returning;
                curActionDelay = 1f;

                myAnimator.speed = 1f;
            }
            bTargeting = !bTargeting;

        }

        if (!bTargeting)
        {
            targetPos = new Vector2(returnPos.x, returnPos.y);

        }

        if (state == E.FishState.Returning)
        {
            // While returning, the velocity points toward targetPos, which the previous step
            // has set to returnPos.
            myRigidbody.velocity = (targetPos - myRigidbody.position) * info.speed;


        }
        else
        {
            // Velocity is proportional to the remaining distance, so the crawler slows as it nears
            // the target; 2 units away at speed 4 gives 8 units/s.
            myRigidbody.velocity = delta * info.speed;

        }

        // Sprite rotation follows the rigidbody, and the 0.4 scale has its x sign set by dir to
        // face the movement.
        myTransform.localRotation = Quaternion.Euler(0f, 0f, myRigidbody.rotation);
        myTransform.localScale = new Vector3(dir * 0.4f, 0.4f, 1f);
    }

    public void Stun(float time = 1f)
    {
        if (state == E.FishState.Dead)
            return;

        // Restarts the timer, so a new stun replaces the remaining time instead of adding to it.
        // Dead crawlers ignore stuns.
        if (stun != null)
        {
            StopCoroutine(stun);
        }
        // CoStun runs up to its first yield before Release is called below.
        stun = StartCoroutine(CoStun(time));

        
        Release();
    }

    IEnumerator CoStun(float time)
    {
        gameObject.SetActive(true);
        state = E.FishState.Stunned;
        spriteRenderer.color = Color.yellow;
        SetExpression(E.FishExpression.Stunned);
        myAnimator.speed = 0f;
        // Counts down with frame time, so the stun lasts about time seconds of play.
        while (time > 0f)
        {
            time -= Time.deltaTime;
            yield return null;
        }
        myAnimator.speed = 1f;
        state = E.FishState.Moving;
        spriteRenderer.color = Color.white;
    }

    public override void FixedRope(Rope rope)
    {
        base.FixedRope(rope);
        // Clears any stun or attack tint once the crawler is tied to a rope.
        spriteRenderer.color = Color.white;
    }

    public void Targeting(Vector3 pos, bool targeting = true)
    {
        // Orders are ignored while the crawler is caught, returning or stunned.
        if (state == E.FishState.Catched || state == E.FishState.Returning || state == E.FishState.Stunned)
            return;

        state = E.FishState.Targeting;
        targetPos = pos;
        targetPos = MapManager.Instance.PosClampOnMap(targetPos);

        // Resetting the delay postpones the next automatic attack cycle.
        curActionDelay = UnityEngine.Random.Range(info.actionDelay, info.actionDelay * 1.5f);
    }

    public void SetExpression(E.FishExpression type)
    {
        // Expressions appear only as sprite tints. Notice and Stunned share yellow, and Catched
        // matches Normal.
        switch(type)
        {
            case E.FishExpression.Normal:
                spriteRenderer.color = Color.white;
                break;
            case E.FishExpression.Attack:
                spriteRenderer.color = Color.red;
                break;
            case E.FishExpression.Catched:
                spriteRenderer.color = Color.white;
                break;
            case E.FishExpression.Notice:
                spriteRenderer.color = Color.yellow;
                break;
            case E.FishExpression.Stunned:
                spriteRenderer.color = Color.yellow;
                break;
        }
    }

    private void OnValidate()
    {
        myCollider = GetComponent<Collider2D>();
        myRigidbody = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Steering runs in the physics step because Move sets rigidbody velocity.
    /// </summary>
    private void FixedUpdate()
    {
        Move();
    }

    public override float price => info.price;
}
