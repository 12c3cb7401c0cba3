using System.Collections;
using UnityEngine;

/// <summary>
/// Time left to accept the continue offer; when it runs out the round ends with its result.
/// </summary>
public class GameContinueTime : MonoBehaviour
{
    private static GameContinueTime _instance;
    public static GameContinueTime Instance
    {
        get
        {
            if (_instance == null)
            {
                // An instance already in the scene is reused; one is made only when none exists.
                _instance = FindObjectOfType<GameContinueTime>();
                if (_instance == null)
                {
                    _instance = new GameObject(nameof(GameContinueTime)).AddComponent<GameContinueTime>();
                }
            }
            return _instance;
        }
    }

    public float limitTime = 10f;
    public float remainTime;

    private Coroutine timeCount;

    public void StartTimeCount()
    {
        // Restarting stops the running count first, so two counts never tick together.
        if (timeCount != null)
        {
            StopCoroutine(timeCount);
        }
        timeCount = StartCoroutine(CoTimeCount());
    }

    public void StopTimeCount()
    {
        if (timeCount != null)
        {
            StopCoroutine(timeCount);
        }
        timeCount = null;
        remainTime = 0f;
    }

    private IEnumerator CoTimeCount()
    {
        remainTime = limitTime;
        while (remainTime > 0f)
        {
            yield return null;
            // Unscaled time keeps the count going while timeScale is 0.
            remainTime -= Time.unscaledDeltaTime;
        }
        remainTime = 0f;
        timeCount = null;
        // Reached only when time runs out: StopTimeCount stops the coroutine before this point.
        GameManager.instance.ShowAdCallback(false);
    }
}
