/*
 * Rabbit costume whose idle hops between three local waypoints in a loop, tilting and breathing on
 * each leg. StartIdle resets the sprite and restarts the loop, keeping its enumerator so that
 * StopIdle and a later StartIdle stop that same coroutine.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeRabbitAnimator : HomeCostumeAnimator
{
    /// <summary>
    /// Local positions visited in order, then back to the first.
    /// </summary>
    private readonly List<Vector3> POSITIONS = new List<Vector3>()
    {
        new Vector3(0.049f, 0.678f),
        new Vector3(0.629f, -0.255f),
        new Vector3(-0.288f, 0.005f)
    };

    private IEnumerator positionsEnumerator;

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

        if (positionsEnumerator != null)
            StopCoroutine(positionsEnumerator);
        positionsEnumerator = MoveToNextPosition();
        StartCoroutine(positionsEnumerator);
        MoveUpAndDown();
    }

    public override void StopIdle()
    {
        if (positionsEnumerator != null)
            StopCoroutine(positionsEnumerator);
    }

    private void MoveUpAndDown()
    {
        _bounceIdleTween = _characterSprite.transform.DOLocalMoveY(-0.1f, 0.6f)
                                                        .SetLoops(-1, LoopType.Yoyo);
    }

    private IEnumerator MoveToNextPosition()
    {
        int index = 0;

        while (true)
        {
            if (_bounceIdleTween != null)
                _bounceIdleTween.Kill();
            StartBounceIdle(0.014f);

            float sign = 1;
            // Only the leg to the second waypoint tilts toward -4°; the legs to the first and
            // third tilt toward +4°.
            if (index != 0 && index != 2)
            {
                sign = -1f;
            }

            _bounceIdleTween = _characterSprite.transform.DORotate(new Vector3(0, 0, 4f * sign), 1f, RotateMode.Fast)
                                                         .SetLoops(-1, LoopType.Yoyo);

            Tween moveTween = _characterSprite.transform.DOLocalMove(POSITIONS[index], 1.4f);

            // Each leg takes 1.4 s plus a 0.2 s pause, so a full round of three legs lasts about
            // 4.8 s.
            yield return moveTween.WaitForCompletion();
            yield return new WaitForSeconds(0.2f);

            index++;

            // Wraps after the last entry, so the list can grow without other changes.
            if (index >= POSITIONS.Count)
                index = 0;
        }
    }
}
