/// <summary>
/// What the loader brought for the home screen: the server's fish list (from the fish table) and
/// whether the player is still in the tutorial.
/// </summary>
public class LoaderManager
{
    static LoaderManager _instance;
    public static LoaderManager Instance { get { return _instance ?? (_instance = new LoaderManager()); } }

    public FishServerData[] fishServerDatas;

    public bool isTutorial
    {
        get { return TutorialManager.isActive; }
    }

    LoaderManager()
    {
        var infos = Global.fishInfoList ?? new System.Collections.Generic.List<Fish.Info>();
        fishServerDatas = new FishServerData[infos.Count];
        for (int i = 0; i < infos.Count; i++)
            fishServerDatas[i] = new FishServerData { ID = infos[i].id };
    }
}

public class FishServerData
{
    public int ID;
}
