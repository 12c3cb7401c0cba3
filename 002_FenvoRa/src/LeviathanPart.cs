using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Base for every body segment. Subclasses must supply Dead, and Hit can be overridden.
/// </summary>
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

    /// <summary>
    /// Only SetOnDead assigns this callback. It receives the part that died.
    /// </summary>
    public Action<LeviathanPart> OnDead { get; private set; }
    
    /// <summary>
    /// Each part type supplies its own death handling.
    /// </summary>
    protected abstract void Dead();

    private void Start()
    {
        // Read in Start, so any scale set before Start becomes the base scale.
        _initScale = transform.localScale;
    }

    protected void StartBounceIdle(float diffValue = 0.04f, float duration = 1f)
    {
    }
    
    public void SetCollider(bool enable)
    {
        // Needs _collider to be assigned in the inspector, or this call throws.
        _collider.enabled = enable;
    }

    /// <summary>
    /// Replaces any earlier callback rather than adding to it.
    /// </summary>
    public void SetOnDead(Action<LeviathanPart> action) { OnDead = action; }

    public void SetSprite(Sprite sprite)
    {
        _mainRenderer.sprite = sprite;
    }

    /// <summary>
    /// Replaces any earlier hit callback.
    /// </summary>
    public void SetOnHit(Action onHit) { _onHit = onHit; }
    
    public virtual void Hit(float power, Vector3 hitPosition, bool fromHead = false)
    {
    }

    public bool IsDead()
    {
        return _dead;
    }

    protected void ShowHitEffectAtPosition(Vector3 hitPosition)
    {
    }
    
    private Tween HitRenderersFade(float value, float duration)
    {
        return null;
    }

    public void SetToDead(bool setSpriteToHit = true)
    {
       
    }
    
    public void SetSprireToHit()
    {
       
    }

    internal Sprite GetSprite()
    {
        return null;
    }
}
