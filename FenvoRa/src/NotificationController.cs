using System.Collections.Generic;

/// <summary>
/// What the player has already been told about: king-size catches (fish index to stage) and the
/// leviathan catch. Saved and loaded with the server data.
/// </summary>
public class NotificationController
{
    private static NotificationController _instance;
    public static NotificationController Instance
    {
        get
        {
            if (_instance == null)
                _instance = new NotificationController();
            return _instance;
        }
    }

    public Dictionary<int, int> caughtKingSizeList = new Dictionary<int, int>();

    public bool? caughtLeviathanNotified;
}
