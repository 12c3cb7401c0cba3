using UnityEngine;
using System;
using System.Collections.Generic;

public class MissionManager : MonoBehaviour
{
    private static MissionManager _instance;
    public static MissionManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MissionManager>();
            }
            return _instance;
        }
    }
    
    /// <summary>
    /// DateTime.MinValue is earlier than any real time, so it can never equal an actual mission
    /// time.
    /// </summary>
    public DateTime missionTime = DateTime.MinValue;

    public int targetFish;
    public Fish.Info targetFishInfo;
    public int targetCount, currentCount;
    public int acceptDay;

    public E.ResourceType rewardType;
    public int rewardAmount;
    /// <summary>
    /// With MIN_REWARD_GEAR, this gives a gear reward range of 5 to 300.
    /// </summary>
    private const int MAX_REWARD_GEAR = 300;
    private const int MIN_REWARD_GEAR = 5;

    /// <summary>
    /// Unity runs Awake before Start, so anything set here is ready for Start and other objects.
    /// </summary>
    void Awake(){
        _instance = this;
    }

    void Start()
    {
        LoadMission();
    }
    
    /// <summary>
    /// The mission from the saved MissionTable; with none saved, or an offer of an earlier day that
    /// was never taken, the day's mission is made.
    /// </summary>
    public void LoadMission(){
        DBManager.LoadMission(out missionTime, out targetFish, out targetCount, out currentCount, out acceptDay, out rewardType);
        targetFishInfo = FindFishInfo(targetFish);
        rewardAmount = Mathf.Clamp(targetCount * (int)targetFishInfo.price, MIN_REWARD_GEAR, MAX_REWARD_GEAR);

        if (targetFish == 0 || (acceptDay == 0 && missionTime.Date != DateTime.Now.Date))
            SetMissionInfo();
        UpdateTownCheck();
    }

    /// <summary>
    /// A call without count records one catch.
    /// </summary>
    public bool CollectData(int id, int count = 1){
        if (GetMissionState() != E.MissionState.Accept || !IsTargetFish(id))
            return false;

        currentCount = Mathf.Min(targetCount, currentCount + count);
        SaveDataSet();
        UpdateTownCheck();
        return true;
    }

    /// <summary>
    /// The day's offer: a fish of the game, 3 to 10 of them, for gear.
    /// </summary>
    public void SetMissionInfo(){
        var ids = new List<int>();
        foreach (var stageFishes in DataManager.instance.allFishDatas)
            ids.AddRange(stageFishes.Keys);

        targetFish = ids.Count > 0 ? ids[UnityEngine.Random.Range(0, ids.Count)] : 0;
        targetFishInfo = FindFishInfo(targetFish);
        targetCount = UnityEngine.Random.Range(3, 11);
        currentCount = 0;
        acceptDay = 0;
        missionTime = DateTime.Now;
        rewardType = E.ResourceType.Gear;
        rewardAmount = Mathf.Clamp(targetCount * (int)targetFishInfo.price, MIN_REWARD_GEAR, MAX_REWARD_GEAR);
        SaveDataSet();
    }

    public void MissionAccept(){
        acceptDay = Global.day;
        missionTime = DateTime.Now;
        SaveDataSet();
        UpdateTownCheck();
    }

    /// <summary>
    /// A fulfilled mission pays its reward once; the next offer comes with the next day.
    /// </summary>
    public void MissionComplete(){
        if (GetMissionState() != E.MissionState.Complete)
            return;

        if (rewardType == E.ResourceType.Coin)
            UserConsumableDataManager.IncreaseConsumable(ConsumeKey.Money, rewardAmount);
        else
            UserConsumableDataManager.IncreaseConsumable(ConsumeKey.Gem, rewardAmount);

        acceptDay = -1;
        SaveDataSet();
        UpdateTownCheck();
    }

    public E.MissionState GetMissionState(){
        if (targetFish == 0)
            return E.MissionState.None;
        if (acceptDay < 0)
            return E.MissionState.Rest;
        if (acceptDay == 0)
            return E.MissionState.Mission;
        if (currentCount >= targetCount)
            return E.MissionState.Complete;
        return acceptDay < Global.day ? E.MissionState.Accept_Long : E.MissionState.Accept;
    }

    public bool IsTargetFish(int id){
        return id == targetFish;
    }

    static Fish.Info FindFishInfo(int id)
    {
        foreach (var stageFishes in DataManager.instance.allFishDatas)
        {
            Fish.Info info;
            if (stageFishes.TryGetValue(id, out info))
                return info;
        }
        return default(Fish.Info);
    }

    /// <summary>
    /// Conditions of the daily mission that play counts.
    /// </summary>
    public enum TERM_VALUE
    {
        GET_NEW_FISH
    }

    /// <summary>
    /// Counts of the daily conditions for the day in termCountDay.
    /// </summary>
    public Dictionary<TERM_VALUE, int> dayTermCount = new Dictionary<TERM_VALUE, int>();
    public int termCountDay = -1;

    /// <summary>
    /// True while a mission is accepted and not yet fulfilled, so the town shows it.
    /// </summary>
    public bool isTownMissionShown;

    /// <summary>
    /// A new day starts the daily counts from zero.
    /// </summary>
    public void DayMissionCheck()
    {
        if (termCountDay != Global.day)
        {
            dayTermCount.Clear();
            termCountDay = Global.day;
        }
    }

    public void UpdateTownCheck()
    {
        isTownMissionShown = targetCount > 0 && currentCount < targetCount;
    }

    public void CheckMissionCount(TERM_VALUE term)
    {
        DayMissionCheck();
        int count;
        dayTermCount.TryGetValue(term, out count);
        dayTermCount[term] = count + 1;
    }

    public void SaveDataSet()
    {
        DBManager.SaveMission();
    }

    /// <summary>
    /// The diver's deaths in this dive (the continues taken).
    /// </summary>
    public int DeathCount => ContinueCount.count;

    public BattleMissionInfo BattleMission = new BattleMissionInfo();

    /// <summary>
    /// The boss fight's mission: the reward fish spawned when the boss is beaten and the rewards of the win.
    /// </summary>
    public class BattleMissionInfo
    {
        public int rewardFish;
        public List<Stage_Reward> winRewards = new List<Stage_Reward> { new Stage_Reward { reward_id = 1 } };
    }
}
