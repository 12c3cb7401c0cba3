/*
 * An electric eel that glides to a target point and, on first arrival, runs a callback such as
 * throwing its electric rope at the diver. Update moves the transform toward _targetPos each
 * frame, slowing inside SLOWING_RADIUS and turning the sprite root toward its heading.
 * CheckfirstArrived then fires _onArrive. A bait trigger, SetTargetPos, Attack and AttackWithRope
 * set the target and the watched transform. While a stun coroutine runs, TryCatchWithPower
 * succeeds and releases the eel.
 */
using System;
using System.Collections;
using UnityEngine;
using static E;

public class ElectircEel : CatchableObject
{
    [SerializeField] private ElectircEelRope _rope;
    [SerializeField] private Animator _animator;
    [SerializeField] private ElectricEelTrigger _trigger;
    [SerializeField] private Transform _spriteRoot;

    private Vector3 _targetPos;
    /// <summary>
    /// Transform whose position WatchUpdate copies into _targetPos.
    /// </summary>
    private Transform _watchTarget;
    private float maxSpeed;

    /// <summary>
    /// Inside this distance, speed scales with distance; at 1.5 units the eel moves at half of
    /// _info.speed.
    /// </summary>
    private const float SLOWING_RADIUS = 3f;

    private Fish.Info _info;
    private Action _onArrive;
    /// <summary>
    /// Set on first arrival. Nothing in this class clears it, so _onArrive fires at most once per
    /// instance.
    /// </summary>
    private bool _arrived;

    private bool _stun;
    private bool _isKing;
    private Action<ElectircEel> _onDead;
    private Coroutine _stunRoutine;

    public Fish.Info Info => _info;

    public bool IsKing => _isKing;

    private void OnEnable()
    {
        // Wires the bait trigger and resets both rotations each time the eel is enabled, so a
        // reused eel starts upright.
        _trigger.OnEnterBait = OnEnterBait;
        transform.rotation = Quaternion.identity;
        _spriteRoot.localRotation = Quaternion.identity;
    }

    private void OnEnterBait(Transform baitTransform)
    {
        // Bait takes priority: dropping the watch target stops WatchUpdate from moving the target
        // away, and arrival is checked at once.
        _watchTarget = null;
        _targetPos = baitTransform.position;
        CheckfirstArrived();
    }

    public void Init(Fish.Info info)
    {
        _info = info;
        InitWeight(info);
    }

    private void InitWeight(Fish.Info info)
    {
        // grade 별로 최소,최대 무게를 다르게 설정해준다.
        switch ((E.FishGrade)info.grade)
        {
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
    }

    /// <summary>
    /// Power is ignored. The eel can be taken only while a stun coroutine runs, and taking it ends
    /// the stun.
    /// </summary>
    public override bool TryCatchWithPower(float power)
    {
        if (_stunRoutine != null)
        {
            StopCoroutine(_stunRoutine);
            _stunRoutine= null;
            Release();
            return true;
        }

        return false;
    }
    
    public void Stun(float time)
    {
        if(_stunRoutine != null)
            StopCoroutine(_stunRoutine);

        // Restarts the timer, so a new stun replaces the remaining time.
        _stunRoutine = StartCoroutine(CoStun(time));
    }

    IEnumerator CoStun(float time)
    {
        gameObject.SetActive(true);
        _stun = true;
        yield return new WaitForSeconds(time);
        _stun = false;
        // Clearing the handle ends the window in which TryCatchWithPower succeeds.
        _stunRoutine = null;
    }

    public override void Release()
    {
        base.Release();
    }

    public void SetOnDead(Action<ElectircEel> onDead)
    {
        _onDead = onDead;
    }

    public void SetTargetPos(Vector3 position)
    {
        // Vector3.zero means there is nothing to watch; any other position makes the eel watch the
        // game's character.
        _watchTarget = position != Vector3.zero ? GameManager.instance.character.transform : null;
        _targetPos = position;
    }

    public void SetWatchTarget(Transform watchTarget)
    {
        _watchTarget = watchTarget;
    }

    public void Attack(PlayerCharacter targetCharacter)
    {
        SetTargetPos(targetCharacter.transform.position);
        // Replaces that watch with the character passed in.
        _watchTarget = targetCharacter.transform;
    }

    public void SetOnArriveTarget(Action action)
    {
        _onArrive = action;
    }

    private void Update()
    {
        if (isLive)
        {
            MoveUpdate();
            return;
        }

        WatchUpdate();
    }

    private void MoveUpdate()
    {
        var dist = Vector3.Distance(transform.position, _targetPos);
        var direction = (_targetPos - transform.position).normalized;

        var desiredSpeed = _info.speed;
        if (dist < SLOWING_RADIUS)
        {
            desiredSpeed *= dist / SLOWING_RADIUS;
        }

        // Moves the transform directly, not the rigidbody. At speed 6 and 60 fps, a full-speed
        // step is 0.1 units.
        var delta = direction * (desiredSpeed * Time.deltaTime);
        transform.position += delta;

        // angle is the remaining turn from the sprite's current z to the heading. LerpAngle takes
        // the short way round and, with t = 5 × frame time, turns about 8% of it per frame at 60
        // fps.
        var angle = Vector3.SignedAngle(Vector3.up, direction, Vector3.forward) - _spriteRoot.eulerAngles.z;
        var revisedAngle = Mathf.LerpAngle(0f, angle, Time.deltaTime * 5f);
        _spriteRoot.Rotate(Vector3.forward, revisedAngle);

        if (CheckfirstArrived())
        {
            _spriteRoot.rotation = Quaternion.identity;
        }
    }

    private bool CheckfirstArrived()
    {
        // Uses 3D distance, so _targetPos must share the eel's z to come within 0.05.
        var distance = Vector3.Distance(transform.position, _targetPos);
        if (_arrived == false && distance <= 0.05f)
        {
            _onArrive?.Invoke();
            _arrived = true;
            return true;
        }
        return false;
    }

    private void WatchUpdate()
    {
        if (_watchTarget != null)
            _targetPos = _watchTarget.position;
    }

    /// <summary>
    /// The pool key (prefab) eels are spawned under.
    /// </summary>
    public static readonly string SpawnKey = "ElectricEel";

    /// <summary>
    /// How long its electric rope flies to the diver.
    /// </summary>
    private const float ROPE_FLY_TIME = 0.5f;

    /// <summary>
    /// Glides to pos, and there throws its electric rope at the diver.
    /// </summary>
    public void AttackWithRope(Vector3 pos, PlayerCharacter targetCharacter)
    {
        // The arrival callback is set before the target, so reaching pos throws the rope at the
        // diver's transform with a 0.5 s flight.
        SetOnArriveTarget(() => _rope.Throw(targetCharacter.transform, ROPE_FLY_TIME));
        SetTargetPos(pos);
    }

    public override float price => _info.price;

    /// <summary>
    /// An eel the boss summons from one of its parts: it glides out to the target and throws its
    /// electric rope at the diver.
    /// </summary>
    public void InitializeProjectile(Vector3 target, LeviathanPart from)
    {
        // Loads the eel's data from the first table of allFishDatas by EEL_ID and starts at the
        // part's x and y with its own z. The target also takes the eel's z so the arrival check
        // can be met.
        Init(DataManager.instance.allFishDatas[0][NyantlantisController.EEL_ID]);
        transform.position = new Vector3(from.transform.position.x, from.transform.position.y, transform.position.z);
        AttackWithRope(new Vector3(target.x, target.y, transform.position.z), GameManager.instance.character);
    }
}
