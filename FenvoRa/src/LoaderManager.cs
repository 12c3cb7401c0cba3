/// <summary>
/// What the loader brought for the home screen: the server's fish list (from the fish table) and
using System.Collections.Generic;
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
        var ids = new List<FishServerData>();
        foreach (var stageFishes in DataManager.instance.allFishDatas)
            foreach (int id in stageFishes.Keys)
                ids.Add(new FishServerData { ID = id });
        fishServerDatas = ids.ToArray();
    }
}

public class FishServerData
{
    public int ID;
}
