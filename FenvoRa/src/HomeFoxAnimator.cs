/*
 * Fox costume: the shared squash on press and spring on release, with the X-scale breathing loop
 * as its idle and no extra state.
 */
using DG.Tweening;

public class HomeFoxAnimator : HomeCostumeAnimator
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
    }

    public override void StopIdle()
    {
        _bounceIdleTween.Kill();
        _characterSprite.transform.localScale = _characterInitScale;
    }
}
