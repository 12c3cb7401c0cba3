using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Skill items the player holds in a round. ResetCount fills the counts from the saved items at the
/// start of a round; each Use takes one.
/// </summary>
public class ConsumableItemProxy : MonoBehaviour
{
    private static ConsumableItemProxy _instance;
    public static ConsumableItemProxy instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ConsumableItemProxy>();
                if (_instance == null)
                {
                    GameObject go = new GameObject(nameof(ConsumableItemProxy));
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<ConsumableItemProxy>();
                }
            }
            return _instance;
        }
    }

    public int slimeCount;
    public int bombCount;
    public int dreamWhaleCount;
    public int SooongOlYongCount;
    public int jungDragonCount;

    // Items used in this round, by type.
    public Dictionary<E.ConsumableItem, int> usedCount = new Dictionary<E.ConsumableItem, int>();

    public void ResetCount()
    {
        slimeCount = LCUser.GetInt("Item_" + E.ConsumableItem.Slime, 0);
        bombCount = LCUser.GetInt("Item_" + E.ConsumableItem.Bomb, 0);
        dreamWhaleCount = LCUser.GetInt("Item_" + E.ConsumableItem.DreamWhale, 0);
        SooongOlYongCount = LCUser.GetInt("Item_" + E.ConsumableItem.SoongOlYong, 0);
        jungDragonCount = LCUser.GetInt("Item_" + E.ConsumableItem.JungDragon, 0);
        usedCount.Clear();
    }

    public void UseSlime()
    {
        slimeCount = Take(E.ConsumableItem.Slime, slimeCount);
    }

    public void UseBomb()
    {
        bombCount = Take(E.ConsumableItem.Bomb, bombCount);
    }

    public void UseDreamWhale()
    {
        dreamWhaleCount = Take(E.ConsumableItem.DreamWhale, dreamWhaleCount);
    }

    public void UseSoongOlyong()
    {
        SooongOlYongCount = Take(E.ConsumableItem.SoongOlYong, SooongOlYongCount);
    }

    public void UseJungDragon()
    {
        jungDragonCount = Take(E.ConsumableItem.JungDragon, jungDragonCount);
    }

    // Records the use of an item this round.
    public void UseItem(E.ConsumableItem type)
    {
        if (usedCount.ContainsKey(type))
        {
            usedCount[type]++;
        }
        else
        {
            usedCount.Add(type, 1);
        }
    }

    // Takes one from the held count and keeps the saved count in step.
    private int Take(E.ConsumableItem type, int count)
    {
        if (count > 0)
        {
            count--;
        }
        LCUser.SetInt("Item_" + type, count);
        return count;
    }
}
