using System.Collections;
using UnityEngine;

/// <summary>
/// The running game's parts that are rebuilt when the account's data changes: the gear count shown, and
/// the screenshot of the home screen taken once the popups have closed.
/// </summary>
public class MainGame : MonoBehaviour
{
    public class GearManager
    {
        public int gear;

        public void Init()
        {
            gear = Global.gear;
        }
    }

    private const string SCREENSHOT_NAME = "MainGame.png";

    public GearManager gearManager = new GearManager();

    private static MainGame _instance;
    public static MainGame Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MainGame>();
                if (_instance == null)
                    _instance = new GameObject("MainGame").AddComponent<MainGame>();
            }
            return _instance;
        }
    }

    public static IEnumerator CoScreenShot()
    {
        yield return new WaitForEndOfFrame();
        ScreenCapture.CaptureScreenshot(SCREENSHOT_NAME);
    }
}
