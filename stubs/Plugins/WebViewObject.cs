// Stand-in for an in-app web view plugin (no browser here): showing the view opens its page through Application.OpenURL, which logs it.
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    public string url;

    void OnEnable()
    {
        if (!string.IsNullOrEmpty(url))
            Application.OpenURL(url);
    }
}
