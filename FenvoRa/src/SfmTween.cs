/// <summary>
/// Plays the numbered sprite tween effects; each number has one running instance.
/// </summary>
public static class SfmTween
{
    public static void Sprite(int index)
    {
        EffectManager.Instance.Play("SfmSprite", index, "SfmTween");
    }
}
