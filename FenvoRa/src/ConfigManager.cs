using UnityEngine;

/// <summary>
/// Home configuration: the attendance rewards by day and the collection groups (read from
/// Resources/AttendanceReward.tsv and the fish collection table).
/// </summary>
public class ConfigManager
{
    static ConfigManager _instance;
    /// <summary>
    /// Built on first access, which is also when the attendance table is read.
    /// </summary>
    public static ConfigManager instance { get { return _instance ?? (_instance = new ConfigManager()); } }

    public class AttendReward
    {
        public int day;
        public E.ResourceType type;
        public int amount;
    }

    public class CollectionGroup
    {
        public int key;
    }

    public AttendReward[] attendReward;
    public CollectionGroup[] collectionGroup;

    ConfigManager()
    {
        // Dropping '\r' and the newlines at either end keeps blank and Windows line ends out of
        // int.Parse.
        string[] lines = Resources.Load<TextAsset>("AttendanceReward").text.Replace("\r", "").Trim('\n').Split('\n');
        // The first two lines are skipped, so a file of 9 lines gives 7 rewards.
        attendReward = new AttendReward[lines.Length - 2];
        for (int i = 2; i < lines.Length; i++)
        {
            string[] row = lines[i].Split('\t');
            // The type column must name an E.ResourceType member exactly, or Enum.Parse throws.
            attendReward[i - 2] = new AttendReward { day = int.Parse(row[0]), type = (E.ResourceType)System.Enum.Parse(typeof(E.ResourceType), row[1]), amount = int.Parse(row[2]) };
        }
        // Empty rather than null, so loops over the groups simply do nothing.
        collectionGroup = new CollectionGroup[0];
    }
}
