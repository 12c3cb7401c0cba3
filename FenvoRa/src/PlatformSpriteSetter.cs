using UnityEngine;
using UnityEngine.UI;

public class PlatformSpriteSetter : MonoBehaviour
{
    [SerializeField] private Image _image;
    [SerializeField] private Sprite _androidSprite;
    [SerializeField] private Sprite _iosSprite;
    [SerializeField] private bool _setNativeSize = false;

    private void Start()
    {
#if UNITY_ANDROID
        _image.sprite = _androidSprite;
#elif UNITY_IOS
        _image.sprite = _iosSprite;
        _image.color = new Color(207f / 255f, 223f / 255f, 1f);
#endif

        if (_setNativeSize)
        {
            _image.SetNativeSize();
        }
    }
}
