/*
 * A release fills a talk box with three made-up words and replays its Show clip from the start,
 * and a coroutine then waits on the clip's normalized time before switching the animator off.
 * Presses squash the sprite and pause idle, and StartIdle and StopIdle toggle this component along
 * with the bounce tween.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class HomeArtAnimator : HomeCostumeAnimator
{
    [SerializeField] private Animator _talkboxAnimator;
    [SerializeField] private Text _text;
    [SerializeField] private RectTransform _talkBoxRectTransform;
    private Coroutine _waitAndHideRoutine;

    public override void OnDown()
    {
        DownBounce();
        StopIdle();
    }

    public override void OnUp()
    {
        UpRetract();
        ShowRandomText();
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

    private IEnumerator WaitAndHide()
    {
        while(_talkboxAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 2.3f)
        {
            yield return null;
        }

        _talkboxAnimator.enabled = false;
    }

    private void ShowRandomText()
    {
        // A talk box of three made-up words, shown until its clip has played about 2.3 times.
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < 3; i++)
            AppendRandomWord(sb);
        _text.text = sb.ToString().TrimEnd();
        _talkboxAnimator.enabled = true;
        _talkboxAnimator.Play("Show", 0, 0f);
        // Stopping the previous wait keeps an older timer from switching off a box that was just
        // shown again.
        if (_waitAndHideRoutine != null)
            StopCoroutine(_waitAndHideRoutine);
        _waitAndHideRoutine = StartCoroutine(WaitAndHide());
    }

    private static void AppendRandomWord(StringBuilder sb)
    {
        string[] syllables = { "ka", "lo", "mi", "nu", "pa", "ri", "so", "te" };
        // Random.Range with ints excludes its upper bound, so each word gets 1 to 3 syllables, and
        // TrimEnd drops the last word's trailing space.
        int length = Random.Range(1, 4);
        for (int i = 0; i < length; i++)
            sb.Append(syllables[Random.Range(0, syllables.Length)]);
        sb.Append(' ');
    }
}
