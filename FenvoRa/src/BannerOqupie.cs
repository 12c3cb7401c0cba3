using UnityEngine;

/// <summary>
/// The dream-stage event banner: the event's key (its logo) and its start time (unix seconds).
/// </summary>
public class BannerOqupie : MonoBehaviour
{
    public static BannerOqupie instance { get; private set; }

    public class Data
    {
        public string key;
        public int startDate;
    }

    public Data data = new Data();

    void Awake()
    {
        instance = this;
    }
}
