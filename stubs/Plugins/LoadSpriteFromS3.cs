// Stand-in for the S3 remote image loader: remote storage is not reached from here, so a request
// keeps the bundled fallback sprite it was given.
using UnityEngine;

public class LoadSpriteFromS3
{
    static LoadSpriteFromS3 _instance;
    public static LoadSpriteFromS3 instance { get { return _instance ?? (_instance = new LoadSpriteFromS3()); } }

    public SpritePresenter Call(SpritePresenter presenter)
    {
        Debug.Log("[s3] " + presenter.url + " not reachable, bundled sprite kept");
        return presenter;
    }
}

public class SpritePresenter
{
    public readonly string url;
    readonly Sprite sprite;

    public SpritePresenter(string url, Sprite fallback)
    {
        this.url = url;
        sprite = fallback;
    }

    public Sprite RefSprite()
    {
        return sprite;
    }
}

public static class UrlS3
{
    public static string DreamStageLogo(string key)
    {
        return "s3://dreamstage/logo_" + key + ".png";
    }
}
