using UnityEngine;
using UnityEngine.EventSystems;

public class EndingCreditSceneSkipper : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    void OnDestroy()
    {
        
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
    }

    /// <summary>
    /// Goes straight to the results. Tweens and coroutines already running in this scene are not
    /// stopped here.
    /// </summary>
    public void OnSkipButtonClicked()
    {
        SceneChanger.Instance.ToResult();
    }
}
