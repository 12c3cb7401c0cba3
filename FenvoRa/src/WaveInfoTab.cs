/*
 * Animates one tab button of the wave panel. Show and Hide kill the tab's running tweens and then
 * play a 0.3 s punch rotation about Y, and SetSelect widens or narrows the tab's mask and changes
 * its shadow alpha.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WaveInfoTab : MonoBehaviour
{
    [SerializeField]
    private RectTransform _rootRectTransform;
    [SerializeField]
    private RectTransform _maskRectTransform;
    [SerializeField]
    private Image _shadowImage;

    private const float SELECTED_WIDTH = 89f;
    private const float DESELECTED_WIDTH = 75f;
    private const float ANIM_TIME = 0.05f;
    
    public void Show(float animTime, float delay)
    {
        _maskRectTransform.DOKill();
        _rootRectTransform.DOKill();
        // The rotation snaps to 90° about Y only when the tween starts, so the tab stays as it was
        // for the whole delay.
        _rootRectTransform.DOPunchRotation(new Vector3(0, 90, 0), 0.3f, 10, 1).SetDelay(delay).OnStart(() => { _rootRectTransform.localRotation = Quaternion.Euler(0, 90, 0); }).SetEase(Ease.SineOut).SetUpdate(true);
    }
    
    public Tween Hide(float animTime, float delay)
    {
        _maskRectTransform.DOKill();
        _rootRectTransform.DOKill();
        // Starts from zero rotation and returns the tween, so callers can chain OnComplete to the
        // end of the hide.
        return _rootRectTransform.DOPunchRotation(new Vector3(0, 90, 0), 0.3f, 10, 1).SetDelay(delay).SetEase(Ease.SineOut).OnStart(() =>
        {
            _rootRectTransform.localRotation = Quaternion.Euler(0, 0, 0);
        }).SetUpdate(true);
    }

    public void SetSelect(bool value)
    {
        if (value)
        {
            Select();
        }
        else
        {
            Deselect();
        }
    }

    private void Select()
    {
        // The mask width goes to 89 and the height to 55 over 0.05 s; Deselect uses the same tween
        // with a width of 75.
        DOTween.To(() => _maskRectTransform.sizeDelta, x => _maskRectTransform.sizeDelta = x, new Vector2(SELECTED_WIDTH, 55), ANIM_TIME).SetEase(Ease.Linear).SetUpdate(true);
        _shadowImage.color = _shadowImage.color.AlphaOverrideCopy(1);
    }

    private void Deselect()
    {
        DOTween.To(() => _maskRectTransform.sizeDelta, x => _maskRectTransform.sizeDelta = x, new Vector2(DESELECTED_WIDTH, 55), ANIM_TIME).SetEase(Ease.Linear).SetUpdate(true);
        _shadowImage.color = _shadowImage.color.AlphaOverrideCopy(20);
    }
}
