using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Countdown timers keyed by E.Timer with end times in UTC. The coroutine ticks about once a second
/// in real time, so it is unaffected by timeScale.
/// </summary>
public class TimeManager : MonoBehaviour
{
    // item is : adven_rest, honor_rest, shield, shield_fin, expedition, seed, evt_apple, shipsowner, buff_expedition_duration(exp duration)

    static TimeManager _instance;
    public static TimeManager instance
    {
        get
        {
            if (_instance == null)
            {
                var gameManager = GameManager.instance;

                var go = new GameObject(nameof(TimeManager));
                if (gameManager != null) go.transform.SetParent(gameManager.transform);
                _instance = go.AddComponent<TimeManager>();
            }
            return _instance;
        }
    }

    Dictionary<E.Timer, DateTime> timerDic;
    Dictionary<E.Timer, System.Action<string>> EverySecondUpdateDic;
    Dictionary<E.Timer, System.Action> TimeoutDic;

    void Awake()
    {
        // The singleton is overwritten without a duplicate check, unlike StageManager.
        _instance = this;

        Initialize();
        // Started by name so that StopAllCoroutines and a later restart by name both work.
        StartCoroutine("UpdateTime");
    }

    void Initialize()
    {
        var userData = DataManager.instance.userData;

        // The day of the month used for attendance depends on whether UTC+9 is still the same day
        // as UTC.
        var attendKey = (DateTime.UtcNow + TimeSpan.FromHours(9)).Day == DateTime.UtcNow.Day ? DateTime.UtcNow.Day : DateTime.UtcNow.AddDays(-1).Day;
        var fishingTicketTime = DataManager.instance.buffFishingTicket.health_consumption_time;

        // timerDic is recreated whenever any dictionary is missing. Calls after the first keep all
        // three and only overwrite entries through SetTimer.
        if (timerDic == null || TimeoutDic == null || EverySecondUpdateDic == null)
            timerDic = new Dictionary<E.Timer, DateTime>();
        if (TimeoutDic == null)
            TimeoutDic = new Dictionary<E.Timer, Action>();
        if (EverySecondUpdateDic == null)
            EverySecondUpdateDic = new Dictionary<E.Timer, Action<string>>();

        // Every saved time string must match E_Format.DateTime exactly. Timers cleared in TimerOut
        // are skipped when empty; any other empty or malformed value makes ParseExact throw, and
        // the timers after it are not set.
        SetTimer(E.Timer.adven_rest, DateTime.ParseExact(userData.adven_reset_time, E.E_Format.DateTime, CultureInfo.InvariantCulture));       // 일일 모험 남은 시간
        SetTimer(E.Timer.attend, DateTime.ParseExact(attendKey + " 17:59:59", E.E_Format.DateTimeDay, CultureInfo.InvariantCulture));        // 일일 출석 보상
        SetTimer(E.Timer.honor_rest, DateTime.ParseExact(userData.honorReset, E.E_Format.DateTime, CultureInfo.InvariantCulture));           // 명예의 전당 남은 시간
        SetTimer(E.Timer.shield, DateTime.ParseExact(userData.startTimeShield, E.E_Format.DateTime, CultureInfo.InvariantCulture));         // 실드 남은 시간
        SetTimer(E.Timer.shield_fin, DateTime.ParseExact(userData.endTimeShield, E.E_Format.DateTime, CultureInfo.InvariantCulture));        // 실드 보상 남은 시간
        SetTimer(E.Timer.expediton, DateTime.ParseExact(userData.time_expedition, E.E_Format.DateTime, CultureInfo.InvariantCulture));       // 항성 탐험 대 남은 시간
        SetTimer(E.Timer.seed, DateTime.ParseExact(userData.latestTimeSeedGrow, E.E_Format.DateTime, CultureInfo.InvariantCulture));         // 씨앗 생장 남은 시간
        SetTimerIfSaved(E.Timer.evt_apple, DataManager.instance.user_extra_data.eventAppleRestTime);    // 사과 이벤트 남은 시간
        SetTimerIfSaved(E.Timer.shipsowner, userData.shipsownerReset);      // 선주 보상 랭크 정산 남은 시간
        SetTimerIfSaved(E.Timer.buff_expedition_duration, fishingTicketTime);
        SetTimerIfSaved(E.Timer.lootbox_expedition, DataManager.instance.user_extra_data.lootbox_time);
	}

    private void SetTimerIfSaved(E.Timer type, string time)
    {
        if (string.IsNullOrEmpty(time))
            return;
        SetTimer(type, DateTime.ParseExact(time, E.E_Format.DateTime, CultureInfo.InvariantCulture));
    }

    public void SetTimeoutCallback(E.Timer type, System.Action callback)
    {
        if(TimeoutDic.ContainsKey(type))
        {
            // Delegates are combined, so registering the same callback twice fires it twice.
            TimeoutDic[type] += callback;
        }else
        {
            TimeoutDic.Add(type, callback);
        }
    }

    public void RemoveTimeoutCallback(E.Timer type, System.Action callback)
    {
        if (TimeoutDic.ContainsKey(type))
        {
            // The key stays even when its delegate becomes null. Invocation uses ?. for that case.
            TimeoutDic[type] -= callback;
        }
    }

    public void SetUpdateCallback(E.Timer type, System.Action<string> callback)
    {
        if (EverySecondUpdateDic.ContainsKey(type))
        {
            EverySecondUpdateDic[type] += callback;
        }
        else
        {
            EverySecondUpdateDic.Add(type, callback);
        }
    }

    public void RemoveUpdateCallback(E.Timer type, System.Action<string> callback)
    {
        if (EverySecondUpdateDic.ContainsKey(type))
        {
            EverySecondUpdateDic[type] -= callback;
        }
    }

    IEnumerator ResumeTimer()
    {
        yield return new WaitForSecondsRealtime(1);       // 1-second cycle

        StartCoroutine("UpdateTime");
    }

    public void RemoveTimer()
    {

    }

    public void GetTimer()
    {

    }

    public void SetTimer(E.Timer type, DateTime end_time)
    {
        if (timerDic.ContainsKey(type))
        {
            timerDic[type] = end_time;
        }
        else
        {
            timerDic.Add(type, end_time);
        }
    }

    public bool HasTimer(E.Timer type)
    {
        return timerDic.ContainsKey(type);
    }

    public IEnumerator UpdateTime()
    {
        while (true)
        {
            try
            {
                // At most one timer expires per tick. The loop breaks right after TimerOut removes
                // the entry, because changing the dictionary mid-enumeration would throw.
                foreach (var pair in timerDic)
                {
                    var remainTime = pair.Value - DateTime.UtcNow;
                    if (remainTime.Ticks > 0)
                    {
                        if (EverySecondUpdateDic.ContainsKey(pair.Key))
                        {
                            EverySecondUpdateDic[pair.Key]?.Invoke(GetRestTime(pair.Key));
                        }
                    }
                    else
                    {
                        if (TimeoutDic.ContainsKey(pair.Key))
                        {
                            TimeoutDic[pair.Key]?.Invoke();
                        }
                        TimerOut(pair.Key);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from any callback ends this run. Timers resume one second later
                // through ResumeTimer.
                StartCoroutine(ResumeTimer());
                yield break;
            }

            yield return new WaitForSecondsRealtime(1);
        }
    }

    void TimerOut(E.Timer type)
    {
        if (timerDic.ContainsKey(type))
            timerDic.Remove(type);

        switch (type)
        {
            case E.Timer.adven_rest:

                break;
            case E.Timer.attend:
                
                break;
            case E.Timer.honor_rest:

                break;
            case E.Timer.shield:

                break;
            case E.Timer.shield_fin:

                break;
            case E.Timer.expediton:

                break;
            case E.Timer.seed:

                break;
            case E.Timer.evt_apple:
                // Clearing the saved string marks the timer as consumed. The next Initialize skips
                // that empty string.
                DataManager.instance.user_extra_data.eventAppleRestTime = "";
                break;
            case E.Timer.shipsowner:
                DataManager.instance.userData.shipsownerReset = "";
                break;
            case E.Timer.buff_expedition_duration:
                DataManager.instance.buffFishingTicket.health_consumption_time = "";
                break;
            case E.Timer.lootbox_expedition:
                DataManager.instance.user_extra_data.lootbox_time = "";
                break;
        }
    }

    public DateTime GetDailyRestTime()
    {
        var koreaNow = DateTime.UtcNow.AddHours(9);
        // 15:00 UTC on the current Korean date. The built DateTime has Kind Unspecified.
        return new DateTime(koreaNow.Year, koreaNow.Month, koreaNow.Day, 15, 0, 0);         // Korea Time 0am
    }

    public string GetRestTime(E.Timer type)
    {
        // Throws KeyNotFoundException once the timer has expired and been removed.
        var remainTime = timerDic[type] - DateTime.UtcNow;
        return string.Format(Define.time_span_string, remainTime.Days, remainTime.Hours, remainTime.Minutes, remainTime.Seconds);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            // Coroutines are restarted on resume so every timer is re-read from saved data.
            StopAllCoroutines(); // UpdateTime에서 stop이 걸림
            Initialize();
            StartCoroutine("UpdateTime");
        }
    }

    public int CompareToNow(E.Timer type)
    {
        var now = DateTime.UtcNow;
        
        // Returns a positive value after the end time, 0 at it, and negative before it. It also
        // throws if the timer has been removed.
        return now.CompareTo(timerDic[type]);
    }

    public static TimeManager Instance { get { return instance; } }

    /// <summary>
    /// The device's time zone name.
    /// </summary>
    public string GetTimeZone()
    {
        return TimeZoneInfo.Local.StandardName;
    }

    /// <summary>
    /// Hours from UTC now, e.g. 9 for Korea time.
    /// </summary>
    public double GetOffsetHours()
    {
        return TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours;
    }

    // The current time in Unix seconds.
    public static int GetCurSeconds()
    {
        return (int)DateTimeOffset.Now.ToUnixTimeSeconds();
    }

    /// <summary>
    /// The time now as unix seconds.
    /// </summary>
    public static int Time
    {
        get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
    }

    /// <summary>
    /// A time event was broken off (by an ad): the timers' one-second loop starts over.
    /// </summary>
    public void OnBroken()
    {
        StopCoroutine("UpdateTime");
        StartCoroutine("UpdateTime");
    }

    /// <summary>
    /// The server's time now (UTC); the clock of this machine stands in for it.
    /// </summary>
    public static DateTime GetServerTime()
    {
        return DateTime.UtcNow;
    }

    /// <summary>
    /// A saved time string ("o" round-trip or the culture's form) back as a DateTime.
    /// </summary>
    public static DateTime strToDateTime(string text)
    {
        return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
    }

    public static DateTime Now => DateTime.UtcNow;

    /// <summary>
    /// Setting the callback asks the server for its time; the callback gets the answer.
    /// </summary>
    public static Action<ServerState, DateTime> requestServerTimeCallback
    {
        set { APIConnecter.Instance.GetServerTime(value); }
    }
}
