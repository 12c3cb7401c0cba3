// Stand-in for UnityEngine.U2D's SpriteAtlas (no Unity here): holds its packed sprites and finds them by name.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        public List<Sprite> sprites = new List<Sprite>();

        // As Unity, a sprite of the atlas is looked up by its name; null when the atlas lacks it.
        public Sprite GetSprite(string name)
        {
            foreach (Sprite sprite in sprites)
            {
                if (sprite != null && sprite.name == name) return sprite;
            }
            return null;
        }
    }
}
