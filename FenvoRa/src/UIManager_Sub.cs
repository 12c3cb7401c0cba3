using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The home screen's sub-screens: the calculator (costume) and calendar roots, and the way to the
/// collection. closeAuto lets a tap on the home screen close them (Reset).
/// </summary>
public class UIManager_Sub : MonoBehaviour
{
    public static UIManager_Sub instance { get; private set; }

    public GameObject calcuvatorRoot;
    public GameObject calendarRoot;
    public bool closeAuto = true;

    void Awake()
    {
        instance = this;
    }

    public void CollectionPage(int page)
    {
        closeAuto = false;
        SceneManager.LoadScene("Collection");
    }

    public void Reset()
    {
        if (!closeAuto)
            return;
        calcuvatorRoot.SetActive(false);
        calendarRoot.SetActive(false);
    }

    /// <summary>
    /// Back from the collection to the home page.
    /// </summary>
    public void ChageBottomNavi()
    {
        closeAuto = true;
        StartCoroutine(CoToHome());
    }

    System.Collections.IEnumerator CoToHome()
    {
        yield return new WaitForSeconds(0.3f);
        SceneManager.LoadScene("Home");
    }
}
