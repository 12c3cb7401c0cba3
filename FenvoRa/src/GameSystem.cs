using System;
using UnityEngine;

/// <summary>
/// Game-wide rules computed from the player's state, such as the offline profit while away.
/// </summary>
public class GameSystem : MonoBehaviour
{
    /// <summary>
    /// A row of the offline profit table: how many whole days the player has been away.
    /// </summary>
    public class OfflineProfitTable
    {
        public int Day;
    }

    private static GameSystem _instance;
    public static GameSystem Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameSystem>();
                if (_instance == null)
                {
                    GameObject obj = new GameObject("GameSystem");
                    DontDestroyOnLoad(obj);
                    _instance = obj.AddComponent<GameSystem>();
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// The row for the time since the last fishing.
    /// </summary>
    public OfflineProfitTable NowOfflineProfitTable
    {
        get
        {
            OfflineProfitTable table = new OfflineProfitTable();
            DateTime lastFishing = Global.LoadFishingTime();
            table.Day = lastFishing == default(DateTime) ? 0 : Math.Max(0, (int)(DateTime.Now - lastFishing).TotalDays);
            return table;
        }
    }
}
