/*
 * Changes scenes behind a fading full-screen image and shows or hides a loading overlay. Both the
 * fade image and the overlay are built as children of this object the first time they are needed.
 * Callers reach it through the static accessor, which reuses a SceneChanger already in the scene
 * or creates one. SceneChange runs one coroutine at a time and uses ChangingNow to drop requests
 * made while a change is still running. Show, ShowLoading, Hide and HideWaitIndicator all drive
 * the same overlay through SetLoadingPanel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneChanger : MonoBehaviour
{
    static SceneChanger _instance;
    public static SceneChanger instance
    {
        get
        {
            // Unity's == treats a destroyed component as null, so a destroyed instance is searched
            // for or created again.
            if (_instance == null)
            {
                _instance = FindObjectOfType<SceneChanger>();
                if (_instance == null)
                {
                    GameObject obj = new GameObject("SceneChanger");
                    // Only an object created here is kept across scene loads; one found in the
                    // scene is not marked here.
                    DontDestroyOnLoad(obj);
                    _instance = obj.AddComponent<SceneChanger>();
                }
            }
            return _instance;
        }
    }
    
    private Image blackScreen;
    private Coroutine sceneChangeCoroutine;
    public Popup popup;
    public Popup_Terms popupTerms;
    private RenderTexture renderTexture;

    public bool ChangingNow { get; private set; }

    private GameObject loadingPanel;
    private CanvasGroup loadingPanelGroup;
    public CanvasGroup dataSaveGroup;
    public Text dataSaveText;

    public GameObject LoadingPanel
    {
        get { return loadingPanel; }
    }    

    private void Awake()
    {
        // GetInt returns 0 for a missing key, so on first launch FpsOption is set to 30 once, and
        // then the flag stops it from being set again.
        if (PlayerPrefs.GetInt("OneStarted") == 0)
        {
            PlayerPrefs.SetInt("FpsOption", 30);
            PlayerPrefs.SetInt("OneStarted", 1);
        }
    }

    public void SetLoadingPanel(bool isShow)
    {
        if (loadingPanel == null)
        {
            loadingPanel = new GameObject("LoadingPanel");
            loadingPanel.transform.SetParent(transform, false);
            loadingPanelGroup = loadingPanel.AddComponent<CanvasGroup>();
        }
        // Hiding sets alpha to 0, stops blocking input and deactivates the panel; showing reverses
        // all three.
        loadingPanelGroup.alpha = isShow ? 1f : 0f;
        loadingPanelGroup.blocksRaycasts = isShow;
        loadingPanel.SetActive(isShow);
    }

    public void StartSave()
    {
        
    }
    public void EndSave()
    {
        
    }

    public void SceneChange(string sceneName, float fadeDuration = 0.35f, E.SceneChangeType mode = E.SceneChangeType.Default)
    {
        // A request made during a running change is ignored, not queued.
        if (ChangingNow)
            return;
        sceneChangeCoroutine = StartCoroutine(CoSceneChange(sceneName, fadeDuration, mode));
    }

    public void SetSceneChangeColor(Color color)
    {
        Image screen = GetBlackScreen();
        // Keeps the current alpha, so only the tint changes even in the middle of a fade.
        screen.color = new Color(color.r, color.g, color.b, screen.color.a);
    }

    // Fades the screen out, loads the scene, then fades back in; a zero duration changes at once.
    private IEnumerator CoSceneChange(string sceneName, float fadeDuration, E.SceneChangeType mode)
    {
        ChangingNow = true;
        Image screen = GetBlackScreen();
        screen.gameObject.SetActive(true);
        // A negative duration also skips both fades.
        if (fadeDuration > 0f)
            yield return screen.DOFade(1f, fadeDuration).WaitForCompletion();

        SceneManager.LoadScene(sceneName);
        // LoadScene completes on the next frame, so waiting one frame lets the new scene appear
        // before the fade-in.
        yield return null;

        if (fadeDuration > 0f)
            yield return screen.DOFade(0f, fadeDuration).WaitForCompletion();
        screen.gameObject.SetActive(false);
        // Clearing the flag lets SceneChange accept the next request.
        ChangingNow = false;
        sceneChangeCoroutine = null;
    }

    public static SceneChanger Instance
    {
        get { return instance; }
    }

    public void HideWaitIndicator(int indicatorId)
    {
        SetLoadingPanel(false);
    }

    /// <summary>
    /// Shows the loading overlay; a transparent one only blocks input.
    /// </summary>
    public static void ShowLoading(bool isTransparent)
    {
        instance.SetLoadingPanel(true);
        // A transparent overlay still blocks raycasts, because SetLoadingPanel(true) set
        // blocksRaycasts; it stops input without being seen.
        instance.loadingPanelGroup.alpha = isTransparent ? 0f : 1f;
    }

    public static void HideLoding()
    {
        instance.SetLoadingPanel(false);
    }

    // The full-screen image the scene change fades through: black and clear until a change starts.
    private Image GetBlackScreen()
    {
        if (blackScreen == null)
        {
            GameObject screenObject = new GameObject("BlackScreen");
            screenObject.transform.SetParent(transform, false);
            blackScreen = screenObject.AddComponent<Image>();
            // The image starts clear and inactive; CoSceneChange turns it on and fades it.
            blackScreen.color = new Color(0f, 0f, 0f, 0f);
            screenObject.SetActive(false);
        }
        return blackScreen;
    }

    /// <summary>
    /// Shows the loading overlay with a message; with a timeout it hides itself after that many
    /// seconds.
    /// </summary>
    public void Show(string message, float timeout = 0f, bool isTransparent = false)
    {
        SetLoadingPanel(true);
        loadingPanelGroup.alpha = isTransparent ? 0f : 1f;
        Debug.Log("[loading] " + message);
        // Cancelling first stops an earlier timeout from hiding this overlay. For example, after
        // Show("a", 5) and then Show("b") two seconds later, the overlay stays until Hide is
        // called.
        CancelInvoke("Hide");
        if (timeout > 0f)
            Invoke("Hide", timeout);
    }

    public void Hide()
    {
        SetLoadingPanel(false);
    }

    /// <summary>
    /// The ending's credits are over: its result is shown.
    /// </summary>
    public void ToResult()
    {
        // The ending area is set even if SceneChange then drops the request because a change is
        // already running.
        ResultEndingAreaDatabase.Instance.endingArea = ResultEndingAreaDatabase.EndingArea.Ending;
        SceneChange("Result");
    }
}
