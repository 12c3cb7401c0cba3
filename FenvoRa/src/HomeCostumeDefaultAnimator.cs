/*
 * The simplest costume: a press squashes the sprite and stops the breathing loop, and on release
 * it springs back while UpRetract's delayed call restarts the loop.
 */
using DG.Tweening;
using UnityEngine;

public class HomeCostumeDefaultAnimator : HomeCostumeAnimator
{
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
        StartBounceIdle();
        enabled = true;
    }

    public override void StopIdle()
    {
        _bounceIdleTween?.Kill();

        _characterSprite.transform.localScale = _characterInitScale;
        enabled = false;
    }
}
