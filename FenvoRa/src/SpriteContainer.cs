using System.Collections.Generic;
using UnityEngine;

public class SpriteContainer : MonoBehaviour
{
    [SerializeField] private List<Sprite> _sprites;

    private Dictionary<string, Sprite> _spriteDictionary;

    private void Awake()
    {
        _spriteDictionary = new Dictionary<string, Sprite>();
        // Add throws if two sprites share a name.
        foreach (Sprite _sprite in _sprites)
            _spriteDictionary.Add(_sprite.name, _sprite);
    }

    public Sprite GetSprite(string name)
    {
        // Unknown names get the first listed sprite, so the list must not be empty.
        if (_spriteDictionary.ContainsKey(name))
            return _spriteDictionary[name];
        else
            return _sprites[0];
    }

    /// <summary>
    /// The gun body with a harpoon loaded, and without one after firing.
    /// </summary>
    public Sprite idleSprite;
    public Sprite emptySprite;

    // The sprite at this place of the list (a level or a harpoon's place).
    public Sprite GetSprite(int index)
    {
        return _sprites[index];
    }
}
