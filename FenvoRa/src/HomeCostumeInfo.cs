/*
 * Pairs a costume type with its home button and character; CharacterPrefab returns that
 * character's GameObject.
 */
using System;

[Serializable]
public struct HomeCostumeInfo
{
    public E.CostumeType id;
    public HomeCostumeButton button;
    public HomeCostumeCharacter character;

    public UnityEngine.GameObject CharacterPrefab
    {
        get { return character.gameObject; }
    }
}
