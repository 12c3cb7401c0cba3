/// <summary>
/// A fish's catch record: catchByAlbum is whether it is in the album (the collection).
/// </summary>
public class Catch
{
    public bool catchByAlbum;
}
