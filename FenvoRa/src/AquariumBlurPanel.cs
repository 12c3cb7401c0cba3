using DG.Tweening;
using UnityEngine;

/// <summary>
/// The blur behind the aquarium popups; fades its canvas group in and out.
/// </summary>
public class AquariumBlurPanel : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup _canvasGroup;

    public void Appear(float animTime)
    {
        gameObject.SetActive(true);
        _canvasGroup.DOKill();
        _canvasGroup.alpha = 0f;
        _canvasGroup.DOFade(1f, animTime);
    }

    public void Disappear(float animTime)
    {
        _canvasGroup.DOFade(0f, animTime).OnComplete(() => gameObject.SetActive(false));
    }

    public void SetToShow()
    {
        gameObject.SetActive(true);
        _canvasGroup.alpha = 1f;
    }
}
