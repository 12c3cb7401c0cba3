/*
 * Shared behaviour of the boss's segments: harpoons and direct calls go through Hit, which shows a
 * particle and a flash, calls the hit callback and passes the power to Damage, where subclasses
 * decide when to die. SetToDead marks the part once, disables its collider and raises the OnDead
 * callback and the dead event, while the owner drives position, facing, size and z.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

public abstract class LeviathanPart : MonoBehaviour
{
    #region Serialize

    [SerializeField] private SpriteRenderer _mainRenderer;
    [SerializeField] private SpriteRenderer[] _hitRenderers;
    [SerializeField] private ParticleSystem _hitParticle;
    [SerializeField] private Collider2D _collider;

    #endregion
    
    private Sequence _hitSequence;
    private Action _onHit;
    private Vector3 _initScale;
    private bool _dead;

    public Action<LeviathanPart> OnDead { get; private set; }
    
    protected abstract void Dead();

    private void Start()
    {
        // Captured once, so bouncing and AdjustSize scale from the prefab's size rather than
        // compounding.
        _initScale = transform.localScale;
    }

    protected void StartBounceIdle(float diffValue = 0.04f, float duration = 1f)
    {
        // Loops forever in yoyo: the default 0.04 swings the scale between 1 and 1.04 times the
        // start size, one second each way.
        transform.DOScale(_initScale * (1f + diffValue), duration).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
    }
    
    public void SetCollider(bool enable)
    {
        _collider.enabled = enable;
    }

    public void SetOnDead(Action<LeviathanPart> action) { OnDead = action; }

    public void SetSprite(Sprite sprite)
    {
        _mainRenderer.sprite = sprite;
    }

    public void SetOnHit(Action onHit) { _onHit = onHit; }
    
    public virtual void Hit(float power, Vector3 hitPosition, bool fromHead = false)
    {
        // Dead parts ignore hits, so Damage never runs after death.
        if (_dead)
            return;
        ShowHitEffectAtPosition(hitPosition);
        _onHit?.Invoke();
        Damage(power);
    }

    public bool IsDead()
    {
        return _dead;
    }

    protected void ShowHitEffectAtPosition(Vector3 hitPosition)
    {
        _hitParticle.transform.position = hitPosition;
        _hitParticle.Play();
        // The hit sprites flash in and fade back out.
        _hitSequence?.Kill();
        _hitSequence = DOTween.Sequence();
        _hitSequence.Append(HitRenderersFade(1f, 0.05f));
        _hitSequence.Append(HitRenderersFade(0f, 0.2f));
    }
    
    private Tween HitRenderersFade(float value, float duration)
    {
        var sequence = DOTween.Sequence();
        // The fades are joined, so every hit sprite fades together and the sequence lasts as long
        // as one fade.
        foreach (var hitRenderer in _hitRenderers)
            sequence.Join(hitRenderer.DOFade(value, duration));
        return sequence;
    }

    public void SetToDead(bool setSpriteToHit = true)
    {
        // Repeated calls do nothing: the callback and event fire only the first time.
        if (_dead)
            return;
        _dead = true;
        // The flash is stopped so it can't fade the hit sprites back out after they are shown for
        // good.
        _hitSequence?.Kill();
        if (setSpriteToHit)
            SetSprireToHit();
        SetCollider(false);
        OnDead?.Invoke(this);
        dead?.Invoke();
    }
    
    /// <summary>
    /// Shows the hit sprites for good.
    /// </summary>
    public void SetSprireToHit()
    {
        foreach (var hitRenderer in _hitRenderers)
        {
            var color = hitRenderer.color;
            color.a = 1f;
            hitRenderer.color = color;
        }
    }

    internal Sprite GetSprite()
    {
        return _mainRenderer.sprite;
    }

    [SerializeField] private ParticleSystem _trailParticle;

    private Leviathan _owner;
    private float _length;

    public event Action dead;

    public ParticleSystem TrailParticle => _trailParticle;

    /// <summary>
    /// The part's place behind the head (its length) is where the owner's prefab laid it out.
    /// </summary>
    public void SetOwner(Leviathan owner)
    {
        _owner = owner;
        // Distance only, not direction: a part placed 3 units from the head gets a length of 3.
        _length = (transform.position - owner.GetHeadPosition()).magnitude;
    }

    public float GetLength() => _length;

    public void SetZ(float value)
    {
        var position = transform.position;
        position.z = value;
        transform.position = position;
    }

    public void SetPositionAndFixedAngle(Vector3 position)
    {
        transform.position = position;
    }

    public void AlignToRight(Vector3 direction)
    {
        if (direction != Vector3.zero)
            transform.right = direction;
    }

    public void AdjustSize(Vector3 scale)
    {
        // Multiplies per axis: a start scale of (2,2,1) adjusted by (1,0.5,1) becomes (2,1,1).
        transform.localScale = Vector3.Scale(_initScale, scale);
    }

    public void SetAsDead() => Dead();

    /// <summary>
    /// What a hit of this power does to the part; only parts with their own hp take damage.
    /// </summary>
    protected virtual void Damage(float power)
    {
    }

    /// <summary>
    /// A fired harpoon that strikes the part hits it with its power.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        var harpoon = other.collider.GetComponent<Harpoon>();
        if (harpoon != null && harpoon.state == E.HarpoonState.Fire)
            Hit(harpoon.info.sharp * 100f, other.collider.transform.position);
    }
}
