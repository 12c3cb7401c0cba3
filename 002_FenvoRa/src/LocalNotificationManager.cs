using NotificationSamples;
using UnityEngine;
using LitJson;
using System;

public class LocalNotificationManager : MonoBehaviour
{
    /// <summary>
    /// Three separate integer constants; the values are 100 apart.
    /// </summary>
    private const int induce = 100, fishing = 200, attendacnce = 300;
    private const string _channelId = "0";

    private readonly GameNotificationsManager _manager;

    private static string GameTitle
    {
        get
        {
            return null;
        }
    }

    public class NotificationInfo
	{
        public int id;
        public string title, desc;
        public int seconds;
	}

    /// <summary>
    /// Unity calls this static method once at startup without needing an instance in the scene.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    private static void InitLocalNotification(){
    }

    public void Init(){
    }
    
    /// <summary>
    /// Unity passes true when the app goes to the background and false when it returns.
    /// </summary>
    void OnApplicationPause( bool pause ){
    }

    void SetNotification(){
    }

    /// <summary>
    /// The title parameter is optional and defaults to null.
    /// </summary>
    public void CreateNotification(int id, DateTime time, string desc, string title = null){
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
