using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

/// <summary>
/// An art costume variant that shows random text in a talk box.
/// </summary>
public class HomeArtAnimator : HomeCostumeAnimator
{
    [SerializeField] private Animator _talkboxAnimator;
    [SerializeField] private Text _text;
    [SerializeField] private RectTransform _talkBoxRectTransform;
    private Coroutine _waitAndHideRoutine;

    public override void OnDown()
    {
    }

    public override void OnUp()
    {
    }

    public override void StartIdle()
    {
    }

    public override void StopIdle()
    {
    }

    private IEnumerator WaitAndHide()
    {
        // A normalized time above 1 spans loops, so the box stays up for about 2.3 plays of its
        // clip.
        while(_talkboxAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 2.3f)
        {
            yield return null;
        }

        _talkboxAnimator.enabled = false;
    }

    private void ShowRandomText()
    {
    }

    private static void AppendRandomWord(StringBuilder sb)
    {
    }
}
