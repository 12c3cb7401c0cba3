/*
 * Shows one attendance cell in one of three states by toggling the stamp, checkbox and dash-line
 * objects and tinting the background and tag text with DOTween. Set picks one of three private
 * methods from the state. Current and NotAcquired apply their colours with zero-duration tweens.
 * Acquired either shows the stamp and tints the cell, over 0.3 s when animated, or, if the stamp
 * is already active and animation is requested, runs a coroutine that fades the tag text, flashes
 * the stamp and then calls SetToAcquired again without animation to settle the final look.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AttendancePopupItem : MonoBehaviour
{
    [SerializeField] Text _titleText;
    [SerializeField] Text _itemTagText;
    [SerializeField] GameObject _stampObject;
    [SerializeField] GameObject _checkboxObject;
    [SerializeField] Image _dashLineImage;
    [SerializeField] Image _backgroundImage;
    
    /// <summary>
    /// Chosen by callers of Set; each value maps to exactly one of the SetTo methods below.
    /// </summary>
    public enum State
    {
        Acquired,
        Current,
        NotAcquired,
    }


    static readonly Color ACQUIRED_BACKGROUND_COLOR = new Color32(0xFF, 0xD9, 0xD9, 0xFF);
    static readonly Color CURRENT_BACKGROUND_COLOR = new Color32(0x58, 0xB2, 0x00, 0xFF);
    static readonly Color NOT_ACQUIRED_BACKGROUND_COLOR = new Color32(0xD9, 0xF2, 0xA6, 0xFF);
    static readonly Color CURRENT_TEXT_COLOR = new Color32(0xFF, 0xFF, 0xFF, 0xFF);
    static readonly Color NOT_ACQUIRED_TEXT_COLOR = new Color32(0x89, 0x9F, 0x40, 0xFF);


    /// <summary>
    /// Values outside the three cases do nothing, and playAnimation is used only by the Acquired
    /// path.
    /// </summary>
    public void Set(State state, bool playAnimation = false)
    {
        switch (state)
        {
            case State.Acquired:
                SetToAcquired(playAnimation);
                break;
            case State.Current:
                SetToCurrent();
                break;
            case State.NotAcquired:
                SetToNotAcquired();
                break;
        }
    }


    [ContextMenu("Acquired")]
    void SetToAcquired(bool playAnimation)
    {
        // Both the animated and the plain branch need the checkbox and dash line visible, so they
        // are shown before the branch.
        _checkboxObject.SetActive(true);
        _dashLineImage.gameObject.SetActive(true);
        
        // 스탬프가 열려있음.
        if (_stampObject.activeSelf)
        {
            // 애니메이션 쓰지 않음 -> 껐다 켜서 초기화함.
            if (!playAnimation)
            {
                _stampObject.SetActive(false);
                _stampObject.SetActive(true);
                return;
            }
            
            // 스탬프 재생 애니메이션 종료후, 꺼짐.
            _stampObject.SetActive(false);
            // The coroutine runs up to its first yield inside StartCoroutine, so this captured
            // flag is already true when it is checked below, and it is reset only after the whole
            // sequence ends.
            bool stampAnimPlaying = false;
            StartCoroutine(DoStampingAnimation());
            
            IEnumerator DoStampingAnimation()
            {
                stampAnimPlaying = true;
                SoundManager.Play("StampOnTheCheckboard");
                _itemTagText.color = _itemTagText.color.SetAlpha(0.0f);
                // The fade starts after 0.2 s and lasts 1 s, so the stamp appears about 1.2 s
                // after the call; WaitForCompletion holds the coroutine until the sequence
                // finishes.
                yield return DOTween.Sequence()
                    .SetDelay(0.2f)
                    .Append(_itemTagText.DOColor(NOT_ACQUIRED_TEXT_COLOR, 1.0f))
                    .WaitForCompletion();

                // The stamp is visible for 0.5 s and then hidden before the text fades again.
                _stampObject.SetActive(true);
                yield return new WaitForSeconds(0.5f);
                _stampObject.SetActive(false);
                
                yield return DOTween.Sequence()
                    .SetDelay(0.0f)
                    .Append(_itemTagText.DOColor(CURRENT_TEXT_COLOR, 1.0f))
                    .SetEase(Ease.InSine)
                    .WaitForCompletion();
                _itemTagText.color = CURRENT_TEXT_COLOR;

                stampAnimPlaying = false;
                // The stamp is inactive at this point, so this call takes the hidden-stamp branch:
                // it shows the stamp again and sets the background to ACQUIRED_BACKGROUND_COLOR
                // and the tag text to NOT_ACQUIRED_TEXT_COLOR with zero duration, replacing
                // CURRENT_TEXT_COLOR.
                SetToAcquired(playAnimation: false);
            }
            
            // 스탬프 재생중이 아니라면.
            if (!stampAnimPlaying)
                StartCoroutine(DoStampingAnimation());
            
            return;
        }

        // 스탬프가 감춰져있음.
        _stampObject.SetActive(true);
        _checkboxObject.SetActive(true);
        _dashLineImage.gameObject.SetActive(true);
        
        // With animation both tints run over 0.3 s; without it they use a zero-duration tween.
        _backgroundImage.DOColor(ACQUIRED_BACKGROUND_COLOR, playAnimation ? 0.3f : 0.0f);
        _itemTagText.DOColor(NOT_ACQUIRED_TEXT_COLOR, playAnimation ? 0.3f : 0.0f);
    }


    /// <summary>
    /// Hides all three markers, so a cell that was stamped loses its stamp when it becomes the
    /// current one.
    /// </summary>
    void SetToCurrent()
    {
        _checkboxObject.SetActive(false);
        _dashLineImage.gameObject.SetActive(false);
        _stampObject.SetActive(false);
        
        _backgroundImage.DOColor(CURRENT_BACKGROUND_COLOR, 0.0f);
        _itemTagText.DOColor(CURRENT_TEXT_COLOR, 0.0f);
    }
    
    
    void SetToNotAcquired()
    {
        _checkboxObject.SetActive(false);
        _dashLineImage.gameObject.SetActive(false);
        _stampObject.SetActive(false);
        
        _backgroundImage.DOColor(NOT_ACQUIRED_BACKGROUND_COLOR, 0.0f);
        // NotAcquired uses the same tag text colour that Acquired ends with; only the background
        // tells the two states apart.
        _itemTagText.DOColor(NOT_ACQUIRED_TEXT_COLOR, 0.0f);
    }
}
