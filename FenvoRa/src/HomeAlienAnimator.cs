/*
 * Presses squash the alien and pause its idle, and releases retract it and reverse its heading.
 * While enabled, Update drifts the sprite root 0.3 units per second and turns it past ±0.5, so
 * StartIdle and StopIdle switch the drift on and off along with the bounce tween.
 */
using DG.Tweening;
using UnityEngine;
public class HomeAlienAnimator : HomeCostumeAnimator
{
    [SerializeField] private Transform _spriteRoot;
    private bool _moveRight = true;

    public override void OnDown()
    {
        DownBounce();
        StopIdle();
    }

    public override void OnUp()
    {
        UpRetract();
        // A touched alien turns back.
        ChangeDirection();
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

    private void Update()
    {
        // Floats from side to side, turning at x 0.5 and -0.5.
        _spriteRoot.localPosition += new Vector3((_moveRight ? 0.3f : -0.3f) * Time.deltaTime, 0);
        // The heading test stops a root that is already past the edge and heading back from
        // turning again on every frame.
        if ((_spriteRoot.localPosition.x > 0.5f && _moveRight) || (_spriteRoot.localPosition.x < -0.5f && !_moveRight))
            ChangeDirection();
    }

    private void ChangeDirection()
    {
        _moveRight = !_moveRight;
        _characterSprite.flipX = !_moveRight;
    }
}
