using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public static class DOTweenExtensions
{
    #region Text


    public static Tween DOTextNumber(this Text text, int endValue, float duration, string formatting = "")
    {
        // The current text is parsed as the start value, so text that is not a plain integer,
        // apart from a trailing suffix, throws.
        return DOTween.To(() => int.Parse(!string.IsNullOrEmpty(formatting) && text.text.EndsWith(formatting, System.StringComparison.Ordinal) ? text.text.Substring(0, text.text.Length - formatting.Length) : text.text), v => text.text = v + formatting, endValue, duration);
    }

    #endregion
}
