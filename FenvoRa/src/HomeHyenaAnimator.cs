/*
 * Hyena costume whose idle is a coroutine: a brief rotation shake, then breathing that alternates
 * between two small widths. StartIdle and StopIdle keep the running enumerator, so StopCoroutine
 * ends that same instance before another one starts.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class HomeHyenaAnimator : HomeCostumeAnimator
{
    private IEnumerator _moveLeftAndRight;

    public override void OnDown()
    {
        DownBounce();
        StopIdle();
    }

    public override void OnUp()
    {
        UpRetract();
    }

    public override void StartIdle()
    {
        _bounceIdleTween?.Kill();
        _touchBounceTween?.Kill();

        _characterSprite.transform.localScale = _characterInitScale;

        if (_moveLeftAndRight != null)
            StopCoroutine(_moveLeftAndRight);
        _moveLeftAndRight = MoveLeftAndRightEnumerator();
        StartCoroutine(_moveLeftAndRight);
    }

    public override void StopIdle()
    {
        // This runs before any StartIdle only through the press from Start, so the coroutine
        // reference may still be null.
        if (_moveLeftAndRight != null)
            StopCoroutine(_moveLeftAndRight);
        _bounceIdleTween?.Kill();
        _touchBounceTween?.Kill();

        _characterSprite.transform.localScale = _characterInitScale;
    }

    private IEnumerator MoveLeftAndRightEnumerator()
    {
        if (_bounceIdleTween != null)
            _bounceIdleTween.Kill();

        // The shake tilts to -2.5° in 0.02 s, then swings between ±2.5° every 0.04 s. Both tweens
        // are held in _bounceIdleTween, so the first StartBounceIdle, 0.1 s later, kills the
        // swing.
        _bounceIdleTween = _characterSprite.transform.DOLocalRotate(new Vector3(0, 0, -2.5f), 0.02f);
        yield return new WaitForSeconds(0.04f);

        _bounceIdleTween = _characterSprite.transform.DOLocalRotate(new Vector3(0, 0, 2.5f), 0.04f)
                                                     .SetLoops(-1, LoopType.Yoyo);

        yield return new WaitForSeconds(0.1f);
        // Each 3.6 s cycle gives 1.3 s of breathing 0.007 wider, then 2.3 s at 0.01 wider; each
        // StartBounceIdle replaces the previous loop.
        while(true)
        {
            StartBounceIdle(0.007f);

            yield return new WaitForSeconds(1.3f);
            StartBounceIdle(0.01f);

            yield return new WaitForSeconds(2.3f);
        }
    }
}
