using UnityEngine;

/// <summary>
/// Holds the home island's idle-fishing popup prefab and its message (title and content with
/// @hour/@min/@sec in place of the time left), read from Resources/IdleFishingMessage.tsv.
/// </summary>
public class IslandDirector : MonoBehaviour
{
    public static IslandDirector instance { get; private set; }

    public GameObject idleFishingPrefab;
    public MessageMaster idleFishingMessageMaster;

    public class MessageMaster
    {
        public string title;
        public string content;
    }

    void Awake()
    {
        instance = this;
        string[] lines = Resources.Load<TextAsset>("IdleFishingMessage").text.Replace("\r", "").Split('\n');
        string[] row = lines[1].Split('\t');
        idleFishingMessageMaster = new MessageMaster { title = row[0], content = row[1].Replace("\\n", "\n") };
    }
}
