/*
 * While idle, the sprite root bobs 0.1 up and back in a looping one-second yoyo. A release fades
 * the sprite out over 0.3 s, moves the root between its home at zero and a fixed teleport spot,
 * and fades it back in.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

public class HomeCheshireAnimator : HomeCostumeAnimator
{
    [SerializeField] private Transform _spriteRootTransform;
    private readonly Vector3 TELEPORT_ROOT_POSITION = new Vector3(-1.735f, 0.7748f);
    private Tween _updownTween;
    private bool _teleportNow = false;

    public override void OnDown()
    {
        DownBounce();
        StopIdle();
    }

    public override void OnUp()
    {
        UpRetract();
        Teleport();
    }

    public override void StartIdle()
    {
        _updownTween?.Kill();
        _updownTween = _spriteRootTransform.DOLocalMoveY(_spriteRootTransform.localPosition.y + 0.1f, 1f).SetLoops(-1, LoopType.Yoyo);
    }

    public override void StopIdle()
    {
        _updownTween?.Kill();
    }

    private void Teleport()
    {
        // Fades out, reappears at the other spot (the teleport spot or back home), and fades in.
        if (_teleportNow)
            return;
        // The flag clears only when the fade-in ends, so releases during the 0.6 s teleport are
        // ignored.
        _teleportNow = true;
        Vector3 target = _spriteRootTransform.localPosition == TELEPORT_ROOT_POSITION ? Vector3.zero : TELEPORT_ROOT_POSITION;
        _characterSprite.DOFade(0f, 0.3f).OnComplete(() =>
        {
            _spriteRootTransform.localPosition = target;
            _characterSprite.DOFade(1f, 0.3f).OnComplete(() => _teleportNow = false);
        });
    }
}
