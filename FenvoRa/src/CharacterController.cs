using System.Collections.Generic;

/// <summary>
/// The player's characters by key, each with its experience (kept in PlayerPrefs).
/// </summary>
public class CharacterController
{
    static CharacterController _instance;
    public static CharacterController instance { get { return _instance ?? (_instance = new CharacterController()); } }

    public class Character
    {
        readonly string key;
        public Character(string key) { this.key = key; }

        public int exp
        {
            // Stored under "CharacterExp_" plus the key; for example, key "cat" uses
            // "CharacterExp_cat".
            get { return LCUser.GetInt("CharacterExp_" + key); }
            set { LCUser.SetInt("CharacterExp_" + key, value); }
        }
    }

    readonly Dictionary<string, Character> characters = new Dictionary<string, Character>();

    public Character GetCharacter(string key)
    {
        Character character;
        // Made once per key, so every call with that key returns the same object.
        if (!characters.TryGetValue(key, out character))
            characters[key] = character = new Character(key);
        return character;
    }
}
