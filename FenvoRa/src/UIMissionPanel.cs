using UnityEngine;

/// <summary>
/// The daily mission panel of the home screen.
/// </summary>
public class UIMissionPanel : MonoBehaviour
{
    public static UIMissionPanel instance { get; private set; }

    void Awake()
    {
        instance = this;
    }
}
