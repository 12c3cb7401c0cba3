using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Cat mascot with talk box and heart effects that reacts to press and release.
/// </summary>
public class WormBoxCat : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private RectTransform _talkBoxRectTransform;
    [SerializeField]
    private RectTransform _imageRectTransform;
    [SerializeField]
    private RectTransform _rootRectTransform;
    [SerializeField]
    private RectTransform _heartRectTransform;
    [SerializeField]
    private RectTransform _idleTweenRoot;
    [SerializeField]
    private ParticleSystem _heartParticle;
    [SerializeField]
    private RectTransform _initPos;
    [SerializeField]
    private RectTransform _endPos;

    /// <summary>
    /// Held so a running scale tween can be found and replaced.
    /// </summary>
    private Tween _scaleTween;

    /// <summary>
    /// Showing the cat always starts with the talk box hidden.
    /// </summary>
    public void Show()
    {
        HideTalkBox();
    }

    internal void HideTalkBox()
    {
    }

    public void Hide()
    {
    }

    private void ShowTalkBox()
    {
    }

    private void ShowHeart()
    {
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
    }
}
