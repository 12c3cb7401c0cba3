using UnityEngine;

/// <summary>
/// The dream-stage event popup's third page; BtnDream is its "to the dream stage" button.
/// </summary>
public class popupEvent3 : MonoBehaviour
{
    public static popupEvent3 instance { get; private set; }

    void Awake()
    {
        instance = this;
    }

    public void BtnDream()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("StageSelect");
    }
}
