using UnityEngine;

/// <summary>
/// In-game view of the player's progress: the current round, the day mission count, the run's
/// statistics, and the money the round earns (kept in Global).
/// </summary>
public class GameProxy : MonoBehaviour
{
    private static GameProxy _instance;
    public static GameProxy instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameProxy>();
                if (_instance == null)
                {
                    GameObject go = new GameObject(nameof(GameProxy));
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<GameProxy>();
                }
            }
            return _instance;
        }
    }

    public class SaveState
    {
        // The save is ready once DBManager has filled DataManager from the local database.
        public bool IsDataLoadFinish()
        {
            return DataManager.instance.TsvLoaded;
        }
    }

    public class RoundData
    {
        public int day
        {
            get { return Global.day; }
        }
        // Rounds played on the current day.
        public int dayCount;
    }

    public class DayMission
    {
        public int playCountCurrent;
    }

    public class Statistics
    {
        public E.FishType bestFishType;
    }

    public class VillageSaveData
    {
        public bool isFirstDayNotificationOn;
    }

    public SaveState saveData = new SaveState();
    public RoundData roundData = new RoundData();
    public DayMission dayMission = new DayMission();
    public Statistics statistics = new Statistics();
    public VillageSaveData villageSaveData = new VillageSaveData();
    public bool finishedTutorial;

    public void AddMoney(int amount)
    {
        Global.money += amount;
    }
}
