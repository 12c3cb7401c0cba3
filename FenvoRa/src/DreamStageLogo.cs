using UnityEngine;

/// <summary>
/// The logo of a dream-stage event; the bundled sprite is named after the event key.
/// </summary>
public class DreamStageLogo
{
    readonly string key;

    public DreamStageLogo(string key)
    {
        this.key = key;
    }

    public Sprite GetOriginSprite()
    {
        return Resources.Load<Sprite>("DreamStage/logo_" + key);
    }
}
