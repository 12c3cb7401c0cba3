/*
 * Handles presses on the cat on the worm box ad button. Pointer down shrinks the image to 0.9, and
 * pointer up restores it, pops the talk box in and plays the heart particle. The one _scaleTween
 * field holds the press tween, so each new press, and Hide, kills the running one before anything
 * else.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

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

    private Tween _scaleTween;

    public void Show()
    {
        _rootRectTransform.gameObject.SetActive(true);
        // Each Show starts with the talk box hidden until the next press.
        HideTalkBox();
    }

    internal void HideTalkBox()
    {
        _talkBoxRectTransform.gameObject.SetActive(false);
    }

    public void Hide()
    {
        _scaleTween?.Kill();
        _rootRectTransform.gameObject.SetActive(false);
    }

    private void ShowTalkBox()
    {
        _talkBoxRectTransform.gameObject.SetActive(true);
        // Each press makes the box grow from zero to full over 0.2 s.
        _talkBoxRectTransform.DOScale(Vector3.one, 0.2f).From(Vector3.zero);
    }

    private void ShowHeart()
    {
        // The heart object stays active after it is first shown; Show does not hide it again.
        _heartRectTransform.gameObject.SetActive(true);
        _heartParticle.Play();
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        _scaleTween?.Kill();
        _scaleTween = _imageRectTransform.DOScale(Vector3.one * 0.9f, 0.1f);
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        _scaleTween?.Kill();
        // Restores full size from wherever the shrink tween stopped.
        _scaleTween = _imageRectTransform.DOScale(Vector3.one, 0.1f);
        ShowTalkBox();
        ShowHeart();
    }
}
