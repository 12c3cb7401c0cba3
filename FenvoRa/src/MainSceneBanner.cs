using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The home screen's banner; its text follows the language.
/// </summary>
public class MainSceneBanner : Singleton<MainSceneBanner>
{
    public Text bannerText;

    public void SetInitLanguage()
    {
        if (bannerText == null)
            bannerText = gameObject.AddComponentIfMiss<Text>();
        bannerText.text = Global.GetText(TextID.GameText.Menu_Community);
    }
}
