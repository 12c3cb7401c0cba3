using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The home screen's visuals that popups drive: the snow ball layer faded in and out behind them, and the
/// animation played when an account link changes.
/// </summary>
public class HomeVisualMgr : MonoBehaviour
{
    private static HomeVisualMgr _instance;
    public static HomeVisualMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<HomeVisualMgr>();
                if (_instance == null)
                    _instance = new GameObject("HomeVisualMgr").AddComponent<HomeVisualMgr>();
            }
            return _instance;
        }
    }

    public void ShowSnowBall(bool isShow, float duration, Action onComplete)
    {
        CanvasGroup snowBall = gameObject.AddComponentIfMiss<CanvasGroup>();
        snowBall.DOKill();
        snowBall.DOFade(isShow ? 1f : 0f, duration).OnComplete(() => onComplete?.Invoke());
    }

    /// <summary>
    /// Plays the animation named after the platform's new state (Login, Connect...).
    /// </summary>
    public void ShowAnimation(LoginPlatformState state)
    {
        gameObject.AddComponentIfMiss<Animator>().Play(state.ToString());
    }
}
