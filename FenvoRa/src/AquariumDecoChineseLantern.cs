/*
 * Makes the object bob forever along its local y axis: it rises by _yMoveAmount and then falls
 * back to where it started, with both moves eased in and out.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class AquariumDecoChineseLantern : MonoBehaviour
{
    [SerializeField] private float _yMoveAmount;
    [SerializeField] private float _loopDuration;

    private void Start()
    {
        var startPos = transform.localPosition;
        var targetPos = transform.localPosition;

        targetPos.y += _yMoveAmount;


        var codeSequence = DOTween.Sequence();
        // The rise takes 4/6 of _loopDuration and the return takes 2/6. With a 3-second loop, it
        // climbs for 2 seconds and drops for 1.
        codeSequence.Append(transform.DOLocalMove(targetPos, _loopDuration * 4f / 6f)
            .SetEase(Ease.InOutCubic));
        codeSequence.Append(transform.DOLocalMove(startPos, _loopDuration * 2f / 6f)
            .SetEase(Ease.InOutCubic));
        // A value of -1 repeats the sequence forever.
        codeSequence.SetLoops(-1);
        codeSequence.Play();
    }
}
