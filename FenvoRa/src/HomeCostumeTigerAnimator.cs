/*
 * Tiger costume whose idle is a bubble, shown 0.3 s after StartIdle, which a release pops with a
 * stretch and a sound. WaitAndStartIdle reads _waitForBubbleStart after its wait to choose between
 * showing the bubble and restarting idle.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class HomeCostumeTigerAnimator : HomeCostumeAnimator
{
    [SerializeField] private GameObject _bubbleObject;
    private bool _waitForBubbleStart;

    public override void OnDown()
    {
        DownBounce();
        StopIdle();
    }

    public override void OnUp()
    {
        UpRetract();
        PopBubble();
    }

    public override void StartIdle()
    {
        _bounceIdleTween?.Kill();
        _touchBounceTween?.Kill();

        _characterSprite.transform.localScale = _characterInitScale;
        _waitForBubbleStart = true;
        StartCoroutine(WaitAndStartIdle());
    }

    public override void StopIdle()
    {
        _bounceIdleTween?.Kill();

        _characterSprite.transform.localScale = _characterInitScale;
        enabled = false;
    }

    private void StartBubbleIdle()
    {
        _bubbleObject.SetActive(true);
        enabled = true;
    }

    private void PopBubble()
    {
        _waitForBubbleStart = false;
        StartCoroutine(WaitAndStartIdle());

        // The pop runs only while the bubble is up, so a release with no bubble showing plays no
        // sound.
        if (_bubbleObject.activeInHierarchy)
        {
            _bubbleObject.transform.DOScaleY(4, 0.05f)
                                   .SetEase(Ease.Linear);

            SoundManager.Instance.PlayEffect(EffectClipName.TigerCostume);

            DOVirtual.DelayedCall(0.01f, () =>
            {
                _bubbleObject.transform.DOScaleY(0.3f, 0.05f).SetEase(Ease.OutQuad);
                _bubbleObject.SetActive(false);
            });
        }
    }

    private IEnumerator WaitAndStartIdle()
    {
        yield return new WaitForSeconds(0.3f);
        // The flag is read after the wait, so the last StartIdle or PopBubble before then decides.
        // After a release, this pass waits 0.8 s in all and restarts idle, whose own pass shows
        // the bubble 0.3 s later.
        if (_waitForBubbleStart)
            StartBubbleIdle();
        else
        {
            yield return new WaitForSeconds(0.5f);
            StartIdle();
            _bounceIdleTween = null;
        }
    }
}
