// Stand-in for the Unity Mobile Notifications sample's GameNotificationsManager (no device notifications here): channels, scheduled
// and cancelled notifications are logged and the pending ones kept in a list.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NotificationSamples
{
    public struct GameNotificationChannel
    {
        public readonly string Id, Name, Description;

        public GameNotificationChannel(string id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }
    }

    public interface IGameNotification
    {
        int? Id { get; set; }
        string Title { get; set; }
        string Body { get; set; }
        DateTime? DeliveryTime { get; set; }
    }

    public class GameNotificationsManager : MonoBehaviour
    {
        class Notification : IGameNotification
        {
            public int? Id { get; set; }
            public string Title { get; set; }
            public string Body { get; set; }
            public DateTime? DeliveryTime { get; set; }
        }

        public readonly List<IGameNotification> PendingNotifications = new List<IGameNotification>();

        public void Initialize(params GameNotificationChannel[] channels)
        {
            foreach (GameNotificationChannel channel in channels)
                Debug.Log("[notification] channel " + channel.Id + " " + channel.Name);
        }

        public IGameNotification CreateNotification()
        {
            return new Notification();
        }

        public void ScheduleNotification(IGameNotification notification)
        {
            // Works without Initialize being called first, unlike the sample, which throws
            // InvalidOperationException.
            PendingNotifications.Add(notification);
            Debug.Log("[notification] scheduled " + notification.Id + " at " + notification.DeliveryTime?.ToString("yyyy-MM-dd HH:mm") + ": " + notification.Title + " - " + notification.Body);
        }

        public void CancelAllNotifications()
        {
            PendingNotifications.Clear();
            Debug.Log("[notification] all cancelled");
        }
    }
}
