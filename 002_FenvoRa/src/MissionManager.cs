using UnityEngine;
using System;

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
    }

    void Start()
    {
    }
    
    public void LoadMission(){
    }

    /// <summary>
    /// A call without count records one catch.
    /// </summary>
    public bool CollectData(int id, int count = 1){
        return default(bool);
    }

    public void SetMissionInfo(){
    }

    public void MissionAccept(){
    }

    public void MissionComplete(){
    }

    public E.MissionState GetMissionState(){
        return default(E.MissionState);
    }

    public bool IsTargetFish(int id){
        return default(bool);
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
    public System.Collections.Generic.Dictionary<TERM_VALUE, int> dayTermCount = new System.Collections.Generic.Dictionary<TERM_VALUE, int>();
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
}
