/*
 * Makes one fish leap in an arc: SetJumpPos puts it on the baseline at a given x, and Jump drives
 * the arc from a 1.8 s tween with splashes at take-off, mid-air and landing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class EndingFish : MonoBehaviour
{
    private float _startXPos;
    private float _startYPos;

    public void SetJumpPos(float xPos)
    {
        transform.localPosition = new Vector3(xPos, _startYPos);
    }

    public void Jump(float moveXAmount, float moveYAmount)
    {
        float DURATION = 1.8f;

        var normalizedTime = 0f;
        DOTween.To(() => normalizedTime, x => normalizedTime = x, 1f, DURATION).SetEase(Ease.Linear).OnStart(() =>
        {
            EffectManager.Instance.ShowFishSplash(transform.position + new Vector3(-0.8f, 0, 0), false);
        }).OnUpdate(() =>
        {
            // At half time, setting the captured moveXAmount to zero freezes x for the rest of the
            // tween and keeps this block from running again.
            if(normalizedTime >= 0.5f && moveXAmount != 0)
            {
                moveXAmount = 0;
                StartCoroutine(WaitAndSplash());
            }
            // Steps x by moveXAmount / 108, sized for 60 updates a second, and sets y on a
            // downward parabola that peaks at _startYPos where x equals _startXPos.
            var moveX = transform.localPosition.x + (moveXAmount / (DURATION * 60f));
            var y = -Mathf.Pow(moveX - _startXPos, 2) + _startYPos;
            
            transform.localPosition = new Vector3(moveX, y, 0);
        }).OnComplete(() =>
        {
            if(moveYAmount == 0)
            {
                EffectManager.Instance.ShowFishSplash(transform.position + new Vector3(1.5f, -0.8f, 0f), false);

            }
            else
            {
                EffectManager.Instance.ShowSmallSplash(transform.position + new Vector3(1.5f, moveYAmount * 2, 0));
            }
        });
    }

    IEnumerator WaitAndSplash()
    {
        yield return new WaitForSeconds(0.6f);
        EffectManager.Instance.ShowFishSplash(transform.position + new Vector3(1.5f, -0.8f, 0f), false);
    }
}
