// Stand-in for the Unity Mobile Notifications sample's GameNotificationsManager (no device notifications here; the game only holds a field of it).
using UnityEngine;

namespace NotificationSamples
{
    public class GameNotificationsManager : MonoBehaviour
    {
    }
}
