using DG.Tweening;
using UnityEngine;

/// <summary>
/// A notice in the middle of the screen that shows for a moment and fades out.
/// </summary>
public class AquariumCenterTextNoticePanel : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup _canvasGroup;

    public void Show()
    {
        gameObject.SetActive(true);
        _canvasGroup.DOKill();
        _canvasGroup.alpha = 1f;
        _canvasGroup.DOFade(0f, 0.5f).SetDelay(1f).OnComplete(() => gameObject.SetActive(false));
    }
}
