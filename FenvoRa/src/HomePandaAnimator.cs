/*
 * Panda costume that bobs and blows bubbles while idle, and on release glides sideways after a
 * small drop. OnDown and StopIdle both pin the sprite at local (0, -0.33, 0).
 */
using DG.Tweening;
using UnityEngine;

public class HomePandaAnimator : HomeCostumeAnimator
{
    [SerializeField] private ParticleSystem _bubbleParticle;
    protected Tween _yBounceTween;

    private bool _moveNow = false;
    private Vector3 _velocity;

    public override void OnDown()
    {
        DownBounce();
        _moveNow = false;
        _characterSprite.transform.localPosition = new Vector3(0, -0.33f, 0);
    }

    public override void OnUp()
    {
        UpRetract();

        // The glide distance follows the sprite's world X scale: with a lossy scale of 0.5, the
        // target is 2.5 units away at the same height, reached in 1.6 s with a slow start.
        Vector3 targetPosition = _characterSprite.transform.position + new Vector3(5, 0) * _characterSprite.transform.lossyScale.x;
        targetPosition.y = _characterSprite.transform.position.y;
        _characterSprite.transform.DOMove(targetPosition, 1.6f)
                                    .SetEase(Ease.InCubic);

        _moveNow = true;
        _velocity = new Vector3(0.01f, -0.1f);
    }

    private void Update()
    {
        if (!_moveNow)
            return;

        _characterSprite.transform.position += _velocity;

        // The velocity shrinks to 1.5% and 3% each frame, so after the first 0.1 drop the next
        // step is only 0.0015, and the motion soon all but stops.
        _velocity.y = 0.015f * _velocity.y;
        _velocity.x = 0.03f * _velocity.x;
    }

    public override void StartIdle()
    {
        StartBounceIdle();
        _yBounceTween = _characterSprite.transform.DOLocalMoveY(-0.3f, 1f).SetLoops(-1, LoopType.Yoyo);

        _bubbleParticle.gameObject.SetActive(true);
        _bubbleParticle.Play();
        _bubbleParticle.emissionRate = 30;

        var main = _bubbleParticle.main;
        main.simulationSpeed = 1;
    }

    public override void StopIdle()
    {
        _bounceIdleTween?.Kill();
        _yBounceTween?.Kill();

        _characterSprite.transform.localScale = _characterInitScale;
        _characterSprite.transform.localPosition = new Vector3(0, -0.33f, 0);

        _bubbleParticle.gameObject.SetActive(false);
        _bubbleParticle.Stop();
    }
}
