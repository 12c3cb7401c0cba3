using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Plays the UI's show and hide animations on a panel; the returned routine ends with the animation.
/// </summary>
public class UIAnimationManager : Singleton<UIAnimationManager>
{
    public enum Type
    {
        Option_Popup_Show,
        Option_Popup_Hide,
    }

    public IEnumerator Play(Type type, RectTransform target)
    {
        float duration = 0.2f;
        if (type == Type.Option_Popup_Show)
        {
            target.localScale = Vector3.zero;
            target.DOScale(Vector3.one, duration);
        }
        else
        {
            target.DOScale(Vector3.zero, duration);
        }
        yield return new WaitForSeconds(duration);
    }
}
