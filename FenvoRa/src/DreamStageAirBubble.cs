/*
 * Drives one floating air bubble. A spawner sets its position, velocity, bound and size. Update
 * then spins and moves it and switches it off once it leaves the bound. A pointer press or a
 * Harpoon collision calls Pop, which grants oxygen and, one second later, deactivates the object
 * and restores its animator, alpha and collider.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class DreamStageAirBubble : MonoBehaviour, IPointerDownHandler
{
    #region Define
    public const string TAG = "DreamStageBubble";

    public enum Size
    {
        Small,
        Middle,
        Big
    }

    private static int RESET_TRIGGER;
    private static int POP_TRIGGER;
    #endregion

    #region Variables
    private static readonly Dictionary<Size, float> _effectScale = new Dictionary<Size, float>()
    {
        { Size.Small, 1.0f },
        { Size.Middle, 1.6f },
        { Size.Big, 3.0f }
    };
    /// <summary>
    /// Collider diameter per size in local units; SetSize halves it for the radius, and the
    /// transform's effect scale then multiplies it again.
    /// </summary>
    private static readonly Dictionary<Size, float> _colliderScale = new Dictionary<Size, float>()
    {
        { Size.Small, 0.6f },
        { Size.Middle, 1.0f },
        { Size.Big, 1.8f }
    };

    [SerializeField]
    private Sprite _smallSprite;
    [SerializeField]
    private Sprite _middleSprite;
    [SerializeField]
    private Sprite _bigSprite;
    [SerializeField]
    private CircleCollider2D _collider;

    [Space]
    [SerializeField]
    private Animator _animator;
    [SerializeField]
    private SpriteRenderer _spriteRenderer;
    [SerializeField]
    private SpriteRenderer _popSpriteRenderer;

    private Size _size;
    private Vector3 _velocity;
    private Bound _bound;
    private float _rotationSpeed;

    private float _airRecoverAmount;
    #endregion

    #region Property
    public float RecoverAmount => _airRecoverAmount;
    #endregion

    #region Object Event
    public void SetPosition(Vector3 position)
    {
        transform.position = position;
    }

    public void SetVelocity(Vector3 velocity)
    {
        _velocity = velocity;
    }

    public void SetBound(Bound bound)
    {
        _bound = bound;
    }

    public void SetSize(Size size)
    {
        _size = size;

        Sprite sprite = GetSprite(size);
        _spriteRenderer.sprite = sprite;

        transform.localScale = Vector3.one * _effectScale[_size];
        // Example for Big: localScale becomes (3,3,3) and radius 0.9, so the collider's world
        // radius is 0.9 × 3 = 2.7.
        _collider.radius = _colliderScale[_size] / 2;

        // The recover amount is rolled at random, so each SetSize call picks a new value.
        SetRecoverAmount(DreamStageBubbleFactory.GetRecoverAmount(size));
    }

    public void SetRecoverAmount(float amount)
    {
        _airRecoverAmount = amount;
    }

    void Update()
    {
        // Adds 300 degrees of z rotation per second, independent of frame rate.
        transform.rotation = Quaternion.Euler(0.0f, 0.0f, transform.rotation.eulerAngles.z + 3 * 100 * Time.deltaTime);

        // Velocity is in units per second; the factory passes unit-length directions, so spawned
        // bubbles drift at 1 unit/s.
        transform.position = transform.position + _velocity * Time.deltaTime;

        if (_bound != null)
        {
            if (!_bound.InBound(transform.position))
                gameObject.SetActive(false);
        }
        else
        {
            // A bubble without a bound is switched off on its first Update, so SetBound has to
            // come before activation.
            gameObject.SetActive(false);
        }
    }

    private Sprite GetSprite(Size size)
    {
        switch (size)
        {
            case Size.Small:
                return _smallSprite;
            case Size.Middle:
                return _middleSprite;
            case Size.Big:
                return _bigSprite;
        }

        return null;
    }

    public void Pop()
    {
        _animator.SetTrigger(POP_TRIGGER);
        // With the collider off, further harpoon collisions cannot pop the bubble again and add
        // oxygen twice during the pop animation.
        _collider.enabled = false;
        PlayerCharacter.instance.AddOxygen(_airRecoverAmount);
        Debug.Log("[dream] bubble popped: air +" + _airRecoverAmount.ToString("0.0") + "%");

        StartCoroutine(WaitAndDeactivate());
    }

    private IEnumerator WaitAndDeactivate()
    {
        yield return new WaitForSeconds(1.0f);

        gameObject.SetActive(false);

        // Clearing the pending pop trigger before setting the reset trigger keeps a reused object
        // from replaying the pop.
        _animator.ResetTrigger(POP_TRIGGER);
        _animator.SetTrigger(RESET_TRIGGER);

        // Zero-duration fades return both renderers to full alpha before the object is reused.
        _popSpriteRenderer.DOFade(1.0f, 0.0f);
        _spriteRenderer.DOFade(1.0f, 0.0f);
        _collider.enabled = true;
    }

    // A touch on the bubble, or a harpoon through it, pops it.
    public void OnPointerDown(PointerEventData eventData)
    {
        Pop();
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.collider.GetComponent<Harpoon>() != null)
            Pop();
    }
    #endregion
}
