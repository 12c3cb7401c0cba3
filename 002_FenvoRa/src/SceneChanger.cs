using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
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
            return null;
        }
    }
    
    private Image blackScreen;
    private Coroutine sceneChangeCoroutine;
    public Popup popup;
    public Popup_Terms popupTerms;
    private RenderTexture renderTexture;

    /// <summary>
    /// Anyone can read this, but only this class can set it.
    /// </summary>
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
        // PlayerPrefs.GetInt returns 0 for a missing key, so this runs only until OneStarted is
        // written. Later launches keep whatever FpsOption is stored.
        if (PlayerPrefs.GetInt("OneStarted") == 0)
        {
            PlayerPrefs.SetInt("FpsOption", 30);
            PlayerPrefs.SetInt("OneStarted", 1);
        }
    }

    public void SetLoadingPanel(bool isShow)
    {
        
    }

    public void StartSave()
    {
        
    }
    public void EndSave()
    {
        
    }

    public void SceneChange(string sceneName, float fadeDuration = 0.35f, E.SceneChangeType mode = E.SceneChangeType.Default)
    {
        
    }

    public void SetSceneChangeColor(Color color)
    {

    }

    private IEnumerator CoSceneChange(string sceneName, float fadeDuration, E.SceneChangeType mode)
    {
        yield return null;
    }
}
