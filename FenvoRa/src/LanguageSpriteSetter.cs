/*
 * Sets an Image's sprite once, when the object starts, from the game's current language. Korean,
 * Japanese and German each have their own override sprite, and any other language gets the default
 * sprite.
 */
using static E;
using UnityEngine;
using UnityEngine.UI;

public class LanguageSpriteSetter : MonoBehaviour
{
    [SerializeField] private Image _image;
    [SerializeField] private Sprite _defaultSprite;

    [SerializeField] private Sprite _deOverrideSprite;
    [SerializeField] private Sprite _koOverrideSprite;
    [SerializeField] private Sprite _jpOverrideSprite;

    [SerializeField] private bool _setNativeSize = false;

    private void Start()
    {
        // The checks stop at the first language that matches, and a match assigns its override
        // even when that field is empty.
        if (!TrySetSpriteIfLangugageMet(Language.Korean, _koOverrideSprite) && 
            !TrySetSpriteIfLangugageMet(Language.Japan, _jpOverrideSprite) &&
            !TrySetSpriteIfLangugageMet(Language.Germany, _deOverrideSprite))
        {
            _image.sprite = _defaultSprite;
        }
    }

    private bool TrySetSpriteIfLangugageMet(E.Language lang, Sprite sprite)
    {
        if (GameManager.instance.languageId == (int)lang)
        {
            _image.sprite = sprite;

            // Native size is applied only to an override, because the default branch in Start
            // never resizes.
            if (_setNativeSize)
            {
                _image.SetNativeSize();
            }

            return true;
        }

        return false;
    }
}
