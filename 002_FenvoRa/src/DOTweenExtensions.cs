using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public static class DOTweenExtensions
{
    #region Text


    public static Tween DOTextNumber(this Text text, int endValue, float duration, string formatting = "")
    {
        // The current text is parsed as the start value, so text that is not a plain integer,
        // including text already carrying the suffix, throws.
        return DOTween.To(() => int.Parse(text.text), v => text.text = v + formatting, endValue, duration);
    }

    #endregion
}
