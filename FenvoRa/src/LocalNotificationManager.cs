/*
 * Schedules the game's local notifications when the app is paused and cancels them when it
 * resumes. All of this goes through the GameNotificationsManager component that Init adds to this
 * object. Init runs at startup through the singleton instance and registers one channel titled
 * with the product name. On pause, SetNotification picks which reminders to send and passes each
 * one to CreateNotification.
 */
using NotificationSamples;
using UnityEngine;
using LitJson;
using System;

public class LocalNotificationManager : MonoBehaviour
{
    /// <summary>
    /// Each value is both a notification id and the Global.GetText key for that notification's
    /// body, so scheduling the same reminder again reuses its id.
    /// </summary>
    private const int induce = 100, fishing = 200, attendacnce = 300;
    private const string _channelId = "0";

    private readonly GameNotificationsManager _manager;

    private static string GameTitle
    {
        get
        {
            return Application.productName;
        }
    }

    public class NotificationInfo
	{
        public int id;
        public string title, desc;
        public int seconds;
	}

    [RuntimeInitializeOnLoadMethod]
    private static void InitLocalNotification(){
        instance.Init();
    }

    /// <summary>
    /// The notifications manager sits on this object, with the game's one channel.
    /// </summary>
    public void Init(){
        gameObject.AddComponentIfMiss<GameNotificationsManager>().Initialize(new GameNotificationChannel(_channelId, GameTitle, GameTitle));
    }
    
    /// <summary>
    /// Resuming cancels every scheduled reminder so none fires while the game is open; the next
    /// pause schedules them again.
    /// </summary>
    void OnApplicationPause( bool pause ){
        if (pause)
            SetNotification();
        else
        {
            GetComponent<GameNotificationsManager>().CancelAllNotifications();
            RemoveNotification();
        }
    }

    /// <summary>
    /// While the game is away: the attendance reminder while days are left to claim, the idle
    /// fishing's end while it runs, and the call to come back.
    /// </summary>
    void SetNotification(){
        if (!UserAttendanceData.ReachedMax())
            SetAttendanceLocalPush();
        // A timer of 3600 schedules the fishing notice one hour after the pause; a timer of zero
        // or less schedules none.
        int idleFishingTimer = LCUser.GetInt(PrefKey.IdleFishing_timer, 0);
        if (idleFishingTimer > 0)
            CreateNotification(fishing, DateTime.Now.AddSeconds(idleFishingTimer), Global.GetText(fishing));
        SetUnlimitedLocalPush();
    }

    public void CreateNotification(int id, DateTime time, string desc, string title = null){
        GameNotificationsManager manager = GetComponent<GameNotificationsManager>();
        IGameNotification notification = manager.CreateNotification();
        notification.Id = id;
        // A null title falls back to the product name.
        notification.Title = title ?? GameTitle;
        notification.Body = desc;
        notification.DeliveryTime = time;
        manager.ScheduleNotification(notification);
    }

    public static LocalNotificationManager instance
    {
        get { return Singleton<LocalNotificationManager>.instance; }
    }

    public void SetAttendanceLocalPush()
    {
        CreateNotification(attendacnce, DateTime.Now.AddDays(1), Global.GetText(attendacnce));
    }

    public void SetUnlimitedLocalPush()
    {
        CreateNotification(induce, DateTime.Now.AddDays(1), Global.GetText(induce));
    }

    public void RemoveNotification()
    {
        Debug.Log("[notification] all removed");
    }
}
