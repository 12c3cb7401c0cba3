using UnityEngine;

/// <summary>
/// Holds the cat character of the home screen: makes it again where it stood, with its skin.
/// </summary>
public class CharacterMoveManager : Singleton<CharacterMoveManager>
{
    public GameObject holdCharacter;

    public E.CostumeType skin;

    public bool isPaused;

    void Awake()
    {
        // The character is made at the origin before its skin is set.
        GenerateCharcterAt(0f, 0f);
        SetCharacterSkin(Managers.data.player.GetSkin());
    }

    public void GenerateCharcterAt(float x, float y)
    {
        holdCharacter = new GameObject("Character");
        // Parented without keeping the world position. The next line then sets the world position
        // directly.
        holdCharacter.transform.SetParent(transform, false);
        holdCharacter.transform.position = new Vector3(x, y, 0f);
        isPaused = false;
    }

    public void DestroyCharacter()
    {
        // Destroy takes effect at the end of the frame, but the reference is cleared now.
        Destroy(holdCharacter);
        holdCharacter = null;
    }

    public void SetCharacterSkin(E.CostumeType type)
    {
        skin = type;
    }

    public void GamePause()
    {
        isPaused = true;
    }

    public void PlayCatSpine()
    {
        // Does nothing while there is no character.
        if (holdCharacter != null)
            holdCharacter.AddComponentIfMiss<Animator>().Play("Cat");
    }
}
