/*
 * Animates the sleeping cat. It breathes by looping a scale yoyo on the idle transform and, while
 * not asleep, shakes the root every 10 seconds. Pressing shows and shakes the bubble and marks the
 * cat awake. Releasing fades the bubble and marks it asleep, which stops the periodic shake.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WormBoxSleepingCat : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    [SerializeField] private RectTransform _bubbleRectTransform;
    [SerializeField] private Image _bubbleImage;
    [SerializeField] private RectTransform _idleRectTransform;
    [SerializeField] private RectTransform _rootRectTransform;
    private Tween _scaleTween;
    private float _lastWakeupTime = 0f;
    /// <summary>
    /// Starts false, so the shakes run from launch until the first pointer release.
    /// </summary>
    private bool _sleepNow;


    private void Start() {
        _idleRectTransform.eulerAngles = new Vector3( 0f , 0f , 11f );
        StartIdle();
    }

    private void Update() {
        if (!_sleepNow) {
            if(Time.time - _lastWakeupTime > 10f) {
                _lastWakeupTime = Time.time;
                _rootRectTransform.DOShakePosition( 0.7f , 
                    new Vector3( 2f, 2f, 0f) ,
                    vibrato: 10 
                );
            }
        }
    }

    void StartIdle() {
        // Kills any earlier loop first, since the yoyo runs forever with -1 loops.
        _scaleTween?.Kill();

        _scaleTween = _idleRectTransform.DOScale(1.13f, 1.8f)
        .SetLoops(-1, LoopType.Yoyo)
        .SetEase(Ease.InOutSine);
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData) {
        _bubbleImage.DOFade( 1f , 0.325f );
        // Resets the scale so each shake starts from 1.
        _bubbleRectTransform.localScale = Vector3.one;
        _bubbleRectTransform.DOShakeScale( 0.375f , new Vector3( 0.2f , 0.2f , 0f) , vibrato: 15 );
        _sleepNow = false;
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData) {

        _bubbleImage.DOFade( 0f , 0.25f );
        _sleepNow = true;
    }
}
