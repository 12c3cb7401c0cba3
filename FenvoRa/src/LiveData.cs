/// <summary>
/// The running dive as the boss stage reads it: the wave being played, the diver, and which fish
/// are caught in the album (the collection).
/// </summary>
public static class LiveData
{
    public static int Wave => FishFactory.Instance != null ? FishFactory.Instance.currentWave : 0;

    public static PlayerInterface Player => GameManager.instance.character.gameObject.AddComponentIfMiss<PlayerInterface>();

    public static bool TryGetCatch(int fishId, out Catch catchData)
    {
        catchData = GetFishCatch(fishId);
        return catchData.catchByAlbum;
    }

    public static Catch GetFishCatch(int fishId)
    {
        return new Catch { catchByAlbum = CollectionManager.instance.GetCollectionData(fishId) != null };
    }

    public static void SetFishCatch(int fishId)
    {
        DBManager.SaveCatchFish(fishId);
    }
}
