/*
 * Moves a pair of normal and deep sea tab buttons and their backgrounds with DOTween, driving each
 * RectTransform through getter and setter lambdas. ShowButtons and HideButtons slide both buttons
 * together between a shown and a hidden anchored y, and reset each one to the unselected width and
 * height. SelectNormal and SelectDeepsea pair one rising background tween with one sinking one.
 * Start recesses both backgrounds, and later Select calls raise one from there. The tweens read
 * the current position when they start, so each move runs from wherever the rect is at that
 * moment.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Normal/deep sea tab pair. The buttons slide in and out, and the selected tab's background rises
/// while the other sinks.
/// </summary>
public class CollectionSeaTab : MonoBehaviour
{
    /// <summary>
    /// The two button rects are slid and resized by Show, Hide and the Move helpers, while the two
    /// background rects only move in y under the Select helpers.
    /// </summary>
    [SerializeField] RectTransform _normalSeaButtonRectTransform;
    [SerializeField] RectTransform _deepSeaButtonRectTransform;
    [SerializeField] RectTransform _normalSeaBackgroundRectTransform;
    [SerializeField] RectTransform _deepSeaBackgroundRectTransform;
    [SerializeField] Text _normalSeaText;
    [SerializeField] Text _deepSeaText;

    /// <summary>
    /// Anchored y values and sizes in canvas units.
    /// </summary>
    const float BUTTON_HIDE_Y_POSITION = -99.5f;
    /// <summary>
    /// Shown and hidden y differ by 71.5 units, which is the distance each button travels over 0.3s
    /// in ShowButtons and HideButtons.
    /// </summary>
    const float BUTTON_SHOW_Y_POSITION = -28;
    const float BUTTON_NOT_SELECTED_INTRUDE = -12.63f;
    const float BUTTON_SIZE_DELTA_X = 194;
    /// <summary>
    /// A selected button is about 9.8 units shorter than an unselected one (58.07 against 67.85),
    /// at the same 194 width.
    /// </summary>
    const float BUTTON_SELECT_HEIGHT = 58.07f;
    const float BUTTON_NOT_SELECT_HEIGHT = 67.85f;
    
    static readonly Color DEEP_SEA_DESELECT_COLOR = new Color32(0x21, 0x6C, 0xB8, 0xFF);
    static readonly Color NORMAL_SEA_DESELECT_COLOR = new Color32(0x0F, 0x4A, 0x7E, 0xFF);


    void Start()
    {
        // Both backgrounds start recessed until a Select call raises one.
        _deepSeaBackgroundRectTransform.anchoredPosition = new Vector2(_deepSeaBackgroundRectTransform.anchoredPosition.x, BUTTON_NOT_SELECTED_INTRUDE);
        // Only y is replaced, so x keeps whatever the layout gave it.
        _normalSeaBackgroundRectTransform.anchoredPosition = new Vector2(_normalSeaBackgroundRectTransform.anchoredPosition.x, BUTTON_NOT_SELECTED_INTRUDE);
    }

    public void ShowButtons()
    {
        // Height snaps at the sequence start through a zero-length joined tween, while y slides
        // over 0.3s.
        DOTween.Sequence()
            .Append(DOTween.To(
                () => _normalSeaButtonRectTransform.anchoredPosition.y,
                to => _normalSeaButtonRectTransform.anchoredPosition = _normalSeaButtonRectTransform.anchoredPosition.AlterY(to),
                BUTTON_SHOW_Y_POSITION,
                0.3f
            ).SetEase(Ease.OutQuad))
            .Join(DOTween.To(
                () => _normalSeaButtonRectTransform.sizeDelta,
                to => _normalSeaButtonRectTransform.sizeDelta = to,
                new Vector2(BUTTON_SIZE_DELTA_X, BUTTON_NOT_SELECT_HEIGHT),
                0f
            ).SetEase(Ease.OutQuad))
            .Play();
        // The deep sea button gets its own sequence, started in the same call, so both buttons
        // move in step with the same ease and timing.
        DOTween.Sequence()
            .Append(DOTween.To(
                () => _deepSeaButtonRectTransform.anchoredPosition.y,
                to => _deepSeaButtonRectTransform.anchoredPosition = _deepSeaButtonRectTransform.anchoredPosition.AlterY(to),
                BUTTON_SHOW_Y_POSITION,
                0.3f
            ).SetEase(Ease.OutQuad))
            .Join(DOTween.To(
                () => _deepSeaButtonRectTransform.sizeDelta,
                to => _deepSeaButtonRectTransform.sizeDelta = to,
                new Vector2(BUTTON_SIZE_DELTA_X, BUTTON_NOT_SELECT_HEIGHT),
                0f
            ).SetEase(Ease.OutQuad))
            .Play();
    }
    
    /// <summary>
    /// Mirrors ShowButtons with the hidden y as target; the height is still reset to the unselected
    /// value, so hiding also clears any selected height.
    /// </summary>
    public void HideButtons()
    {
        DOTween.Sequence()
            .Append(DOTween.To(
                () => _normalSeaButtonRectTransform.anchoredPosition.y,
                to => _normalSeaButtonRectTransform.anchoredPosition = _normalSeaButtonRectTransform.anchoredPosition.AlterY(to),
                BUTTON_HIDE_Y_POSITION,
                0.3f
            ).SetEase(Ease.OutQuad))
            .Join(DOTween.To(
                () => _normalSeaButtonRectTransform.sizeDelta,
                to => _normalSeaButtonRectTransform.sizeDelta = to,
                new Vector2(BUTTON_SIZE_DELTA_X, BUTTON_NOT_SELECT_HEIGHT),
                0f
            ).SetEase(Ease.OutQuad))
            .Play();
        DOTween.Sequence()
            .Append(DOTween.To(
                () => _deepSeaButtonRectTransform.anchoredPosition.y,
                to => _deepSeaButtonRectTransform.anchoredPosition = _deepSeaButtonRectTransform.anchoredPosition.AlterY(to),
                BUTTON_HIDE_Y_POSITION,
                0.3f
            ).SetEase(Ease.OutQuad))
            .Join(DOTween.To(
                () => _deepSeaButtonRectTransform.sizeDelta,
                to => _deepSeaButtonRectTransform.sizeDelta = to,
                new Vector2(BUTTON_SIZE_DELTA_X, BUTTON_NOT_SELECT_HEIGHT),
                0f
            ).SetEase(Ease.OutQuad))
            .Play();
    }
    
    /// <summary>
    /// One animTime drives both tweens, so the rising and the sinking background finish together.
    /// </summary>
    public void SelectNormal(float animTime = 0.2f)
    {
        // Skips the tweens when the component is destroyed or the object is inactive.
        // SelectDeepsea has no such check.
        if (this != null && gameObject.activeInHierarchy)
        {
            SelectButtonAnimation(_normalSeaBackgroundRectTransform, animTime);
            DeselectButtonAnimation(_deepSeaBackgroundRectTransform, animTime);
        }
    }

    /// <summary>
    /// Both tweens here use the default 0.2s.
    /// </summary>
    public void SelectDeepsea()
    {
        SelectButtonAnimation(_deepSeaBackgroundRectTransform);
        DeselectButtonAnimation(_normalSeaBackgroundRectTransform);
    }
    
    /// <summary>
    /// The selected background rises to y 0. The deselected one sinks to
    /// BUTTON_NOT_SELECTED_INTRUDE.
    /// </summary>
    private static void SelectButtonAnimation(RectTransform buttonBackgroundRectTransform, float animTime = 0.2f)
    {
        // The getter is read when the tween starts, so a background sitting at -12.63 rises 12.63
        // units over animTime, and one already at 0 stays where it is.
        DOTween.Sequence()
            .Append(DOTween.To(
                () => buttonBackgroundRectTransform.anchoredPosition.y,
                to => buttonBackgroundRectTransform.anchoredPosition = buttonBackgroundRectTransform.anchoredPosition.AlterY(to),
                0,
                animTime
            ).SetEase(Ease.OutQuad))
            .Play();
    }

    /// <summary>
    /// Like the other helpers it is static, captures the passed rect in its lambdas and touches no
    /// instance state.
    /// </summary>
    private static void DeselectButtonAnimation(RectTransform buttonBackgroundRectTransform, float animTime = 0.2f)
    {
        // Ends at -12.63, the same y that Start gives both backgrounds, so a deselected tab
        // matches the initial look.
        DOTween.Sequence()
            .Append(DOTween.To(
                () => buttonBackgroundRectTransform.anchoredPosition.y,
                to => buttonBackgroundRectTransform.anchoredPosition = buttonBackgroundRectTransform.anchoredPosition.AlterY(to),
                BUTTON_NOT_SELECTED_INTRUDE,
                animTime
            ).SetEase(Ease.OutQuad))
            .Play();
    }
    
    /// <summary>
    /// The height snap runs from OnPlay, so it fires when the sequence starts playing, not when the
    /// slide ends.
    /// </summary>
    private static void MoveButtonUp(RectTransform buttonRectTransform, float delay)
    {
        // SetDelay on the sequence holds the slide to y 0 back by delay seconds; the slide then
        // takes 0.2s with InQuad, starting slow and speeding up.
        DOTween.Sequence()
            .SetDelay(delay)
            .Append(DOTween.To(
                () => buttonRectTransform.anchoredPosition.y,
                to => buttonRectTransform.anchoredPosition = buttonRectTransform.anchoredPosition.AlterY(to),
                0,
                0.2f
            ).SetEase(Ease.InQuad))
            .OnPlay(() =>
            {
                // The zero-length inner sequence applies the selected height of 58.07 in one step,
                // apart from the outer slide's progress.
                DOTween.Sequence()
                    .Append(DOTween.To(
                        () => buttonRectTransform.sizeDelta,
                        to => buttonRectTransform.sizeDelta = to,
                        new Vector2(BUTTON_SIZE_DELTA_X, BUTTON_SELECT_HEIGHT),
                        0f
                    ).SetEase(Ease.InQuad))
                    .Play();
            })
            .Play();
    }

    /// <summary>
    /// The mirror of MoveButtonUp: the button slides to the hidden y and takes the not-selected
    /// height.
    /// </summary>
    private static void MoveButtonDown(RectTransform buttonRectTransform, float delay)
    {
        // Same delay and 0.2s InQuad timing as MoveButtonUp, but the target is the hidden y of
        // -99.5 rather than 0.
        DOTween.Sequence()
            .SetDelay(delay)
            .Append(DOTween.To(
                () => buttonRectTransform.anchoredPosition.y,
                to => buttonRectTransform.anchoredPosition = buttonRectTransform.anchoredPosition.AlterY(to),
                BUTTON_HIDE_Y_POSITION,
                0.2f
            ).SetEase(Ease.InQuad))
            .OnPlay(() =>
            {
                // Restores the unselected height of 67.85, the same height that ShowButtons and
                // HideButtons set.
                DOTween.Sequence()
                    .Append(DOTween.To(
                        () => buttonRectTransform.sizeDelta,
                        to => buttonRectTransform.sizeDelta = to,
                        new Vector2(BUTTON_SIZE_DELTA_X, BUTTON_NOT_SELECT_HEIGHT),
                        0f
                    ).SetEase(Ease.InQuad))
                    .Play();
            })
            .Play();
    }
}
