using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;

/// <summary>
/// Base for anything the rope can catch; catching zeroes gravity and velocity, turns the collider
/// off and reparents under parentTF.
/// </summary>
public class CatchableObject : MonoBehaviour
{
    public static int objectMaxNumber;
    public int objectNumber = 0;

    public Transform myTransform;
    public Rigidbody2D myRigidbody;
    public Collider2D myCollider;
    public SpriteRenderer spriteRenderer;

    public Transform parentTF;

    protected float hardness;       // character catch power must be at least hardness
    protected bool isCatched;
    protected Vector2 offset = Vector2.zero;
    protected float _score;
    public E.ResourceType rewardType;
    public E.FishSize objSize;
    /// <summary>
    /// Liveness is just the GameObject's own active flag, so a pooled, deactivated object reads as
    /// dead.
    /// </summary>
    public bool isLive => gameObject.activeSelf;
    private Action<CatchableObject> _onDead;

    private Coroutine fixedRope;
    protected bool _fixedRopeNow = false;

    private void Awake()
    {
        if (myTransform == null)
            myTransform = transform;
        if (myCollider == null)
            myCollider = GetComponent<Collider2D>();
        if (myRigidbody == null)
            myRigidbody = GetComponent<Rigidbody2D>();
        if (spriteRenderer == null)
            spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public float score => _score;

    /// <summary>
    /// Power equal to hardness still catches; the return value is true even when Catch itself
    /// refuses a second catch.
    /// </summary>
    public virtual bool TryCatchWithPower(float power)
    {
        if (power >= hardness)
        {
            Catch();
            return true;
        }
        else
            return false;
    }

    public virtual bool Catch()
    {
        // Only the first call per activation catches; the flag is cleared in OnDisable, so a
        // pooled object can be caught again after reactivation.
        if (isCatched == true) return false;

        isCatched = true;
        myRigidbody.gravityScale = 0f;
        myRigidbody.velocity = Vector2.zero;
        // The collider is off while held, so a held object cannot trigger further hits.
        myCollider.enabled = false;

        myRigidbody.rotation = 0f;

        myTransform.SetParent(parentTF);

        return true;
    }

    public virtual void Release()
    {
        // Release in the base only hands the object to the registered dead callback; with no
        // callback set it does nothing.
        _onDead?.Invoke(this);
    }

    private void OnDisable()
    {
        isCatched = false;
    }

    public virtual float GetInertia(float power)
    {
        return 0f;
    }

    public virtual void FixedRope(Rope rope)
    {
        
    }

    public void SetOnDead(Action<CatchableObject> onDead)
    {
        _onDead = onDead;
    }

    /// <summary>
    /// The joint stays enabled for as long as _fixedRopeNow is true and is disabled on the first
    /// frame after it turns false.
    /// </summary>
    IEnumerator CoFixedRope(Rope rope)
    {
        var powerJoint2d = rope.CheckAddPowerJoint();

        powerJoint2d.connectedBody = myRigidbody;
        powerJoint2d.connectedAnchor = offset;
        powerJoint2d.enabled = true;

        while (_fixedRopeNow == true)
        {
            yield return null;
        }
        powerJoint2d.enabled = false;

    }
    public virtual void SetOffset(Vector2 pos)
    {
        offset = pos;
    }

    /// <summary>
    /// Editor-only refresh; unlike Awake it overwrites references assigned in the Inspector.
    /// </summary>
    private void OnValidate()
    {
        myCollider = GetComponent<Collider2D>();
        myRigidbody = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Where the net or rope holds the object.
    /// </summary>
    public Transform jointPivot;

    /// <summary>
    /// Cleared while a net holds the object without having caught it yet.
    /// </summary>
    public bool catchable = true;

    public Action OnCollectingAnimationComplete;

    /// <summary>
    /// Gold the object is worth when collected.
    /// </summary>
    public virtual float price => _score;

    private bool _gatherCompleted;

    /// <summary>
    /// Catches the object and draws it to the net's gather point under the given container;
    /// IsGatherCompleted turns true on arrival.
    /// </summary>
    public void GatherToCatchedObject(Transform gatherPoint, Transform container)
    {
        _gatherCompleted = false;
        Catch();
        myTransform.SetParent(container);
        myTransform.DOMove(gatherPoint.position, 0.3f).OnComplete(() => _gatherCompleted = true);
    }

    public bool IsGatherCompleted()
    {
        return _gatherCompleted;
    }

    /// <summary>
    /// Moves the object into the collector, then reports the collection and hands it back.
    /// </summary>
    public void Collect(Transform collector)
    {
        myTransform.SetParent(collector);
        myTransform.DOLocalMove(Vector3.zero, 0.5f).OnComplete(() =>
        {
            OnCollectingAnimationComplete?.Invoke();
            gameObject.SetActive(false);
            Release();
        });
    }
}
