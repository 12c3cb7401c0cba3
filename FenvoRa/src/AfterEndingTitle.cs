/*
 * Drives the post-ending title character. The character waits at 90% scale, grows and winks on
 * tap, then shrinks back. Start hides the title objects unless the after-ending story has been
 * opened; otherwise ShowObjects reveals them later. Touch-down resets to the default face.
 * Touch-up starts a coroutine that winks for 1.2 s and then resets again. _scaleTween tracks the
 * grow tween so a reset can reverse it over as much time as it has already run.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AfterEndingTitle : MonoBehaviour
{
    [SerializeField]
    Transform _characterImageTransform;
    [SerializeField]
    Sprite _winkSprite;
    [SerializeField]
    Sprite _defaultSprite;
    [SerializeField]
    Image _eyeImage;
    [SerializeField]
    GameObject _harpoonLightObject;
    [SerializeField]
    List<GameObject> _notShowUntilStartObjects;

    /// <summary>
    /// Holds the grow tween only while it runs; its OnComplete sets it back to null.
    /// </summary>
    Tween _scaleTween;

    readonly Vector3 RETRACT_SCALE = new Vector3(0.9f, 0.9f, 1f);

    void Start()
    {
        // The character starts in the retracted pose so that the first wink has room to grow to
        // full size.
        _characterImageTransform.localScale = RETRACT_SCALE;
        // 会話を終えていなかったら表示しない
        if(UserStage.ContentStoryOpened(StageContent.AFTER_ENDING.ToString()))
            _notShowUntilStartObjects.ForEach(obj => obj.SetActive(true));
    }

    public void ShowObjects()
    {
        _notShowUntilStartObjects.ForEach(obj => obj.SetActive(true));
    }

    // ハーコンポジション タップで表情を変える押下時処理
    public void OnClickCharacterTouchDown()
    {
        RetractAndSetToDefaultSprite();
    }

    // ハーコンポジション タップで表情を変える
    public void OnClickCharacterTouchUp()
    {
        StartCoroutine(ShowWinkRoutine());
    }

    IEnumerator ShowWinkRoutine()
    {
        const float DURATION = 1.2f;
        ShrinkAndWink();
        yield return YieldInstructionCache.WaitForSeconds(DURATION);
        RetractAndSetToDefaultSprite();
    }

    // ウインクする
    void ShrinkAndWink(bool showHarpoonLight = true)
    {
        _eyeImage.sprite = _winkSprite;
        _characterImageTransform.DOKill();
        // The grow tween goes to full scale (1,1,1) over 0.3 s.
        _scaleTween = _characterImageTransform.DOScale(new Vector3(1, 1, 1), 0.3f).OnComplete(() =>
        {
            _scaleTween = null;
        });
        if (showHarpoonLight)
            _harpoonLightObject.SetActive(true);
    }

    // デフォルトスプライトに戻す
    void RetractAndSetToDefaultSprite(bool hideHarpoonLight = true)
    {
        _eyeImage.sprite = _defaultSprite;
        // 収縮アニメーションが動いている場合はキャンセル
        var duration = _scaleTween != null && _scaleTween.IsActive() ? _scaleTween.Elapsed() : 0;
        _characterImageTransform.DOKill();
        _characterImageTransform.DOScale(RETRACT_SCALE, duration);
        if (hideHarpoonLight)
            _harpoonLightObject.SetActive(false);
    }
}
