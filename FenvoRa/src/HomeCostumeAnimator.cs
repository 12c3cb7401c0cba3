/*
 * Shared press and idle motion for costume creatures, tweened with DOTween on one sprite. Awake
 * records the sprite's starting scale, and every squash and reset returns to it. Subclasses call
 * DownBounce on press and UpRetract on release, and UpRetract restarts their StartIdle 0.5 s
 * later.
 */
using DG.Tweening;
using UnityEngine;

public abstract class HomeCostumeAnimator : MonoBehaviour
{
    [SerializeField] protected SpriteRenderer _characterSprite;
    protected Tween _touchBounceTween;
    protected Tween _bounceIdleTween;
    protected Vector3 _characterInitScale;

    private void Awake()
    {
        _characterInitScale = _characterSprite.transform.localScale;
    }


    /// <summary>
    /// The yoyo loops forever, one half per duration: with the defaults, a starting X scale of 1
    /// widens to 1.04 and back.
    /// </summary>
    protected void StartBounceIdle(float diffValue = 0.04f, float duration = 1f)
    {
        if (_bounceIdleTween != null)
            _bounceIdleTween.Kill();

        _bounceIdleTween = _characterSprite.transform.DOScaleX(_characterInitScale.x + diffValue, duration)
                                                   .SetLoops(-1, LoopType.Yoyo);
    }

    protected void DownBounce()
    {
        _characterSprite.transform.localScale = _characterInitScale;
        _touchBounceTween?.Kill();

        // Squashes to 68.7% of the starting height in 1/15 s.
        float yValue = _characterInitScale.y * 0.687f;
        _touchBounceTween = _characterSprite.transform.DOScale(new Vector3(_characterInitScale.x, yValue), 1 /15f);
    }

    protected void UpRetract()
    {
        _touchBounceTween?.Kill();
        _touchBounceTween = _characterSprite.transform.DOScale(_characterInitScale, 0.2f)
                                                       .SetEase(Ease.OutBack, 5f);

        DOVirtual.DelayedCall(0.5f, StartIdle);
    }

    public abstract void StartIdle();
    public abstract void StopIdle();
    public abstract void OnDown();
    public abstract void OnUp();
}
