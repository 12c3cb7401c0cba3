using UnityEngine;
using UnityEngine.EventSystems;

public class EndingCreditSceneSkipper : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    // Holding the screen plays the credits four times as fast; letting go, or leaving the scene, plays
    // them at normal speed again.
    void OnDestroy()
    {
        Time.timeScale = 1f;
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        Time.timeScale = 4f;
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        Time.timeScale = 1f;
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
