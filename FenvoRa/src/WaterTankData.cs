/*
 * Models one water tank: its background, the fish and decorations it holds, and exp timing derived
 * from them. Both capacities are recomputed on every read from the contained lists and the
 * background's base capacity. The exp methods all go through MaxFishCapacity and AquariumMath, so
 * SetBg must run before any of them. Time checks all hinge on LastGetExpDate, whose setter is
 * private.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WaterTankData
{
    #region 멤버 변수
    public readonly int tankID;
    public AquariumBackgroundData backgroundData;
    public List<AquariumFishData> containedFishDatas;
    public List<AquariumDecoData> containedDecoDatas;
    #endregion

    #region 값 반환
    public int CurrFishCount => containedFishDatas.Count;
    public int CurrDecoCount => containedDecoDatas.Count;
    /// <summary>
    /// Takes the larger of the summed fish capacities and the background base. For example, fish of
    /// 3 and 4 with base 10 give 10, while base 5 gives 7. With no fish the sum is 0, so the base
    /// is returned.
    /// </summary>
    public int MaxFishCapacity
    {
        get
        {
            var fishes = containedFishDatas.Select((AquariumFishData x) => x.Capacity);
            var sum = fishes.Sum();
            var backgroundCapacity = backgroundData.baseEnvCapacity;
            var result = Mathf.Max(sum, backgroundCapacity);
            return result;
        }
    }
    /// <summary>
    /// Subtracts the summed decoration use counts from the base, so base 10 with decorations of 2
    /// and 3 leaves 5. The result can drop below zero.
    /// </summary>
    public int MaxDecoCapacity
    {
        get
        {
            var decos = containedDecoDatas.Select((AquariumDecoData x) => x.useCount);
            var sum = decos.Sum();
            var backgroundCapacity = backgroundData.baseEnvCapacity;
            var result = backgroundCapacity - sum;
            return result;
        }
    }
    public DateTime LastGetExpDate { get; private set; }
    public int CurrBoostCount { get; private set; }
    public DateTime NextGetExpTime => LastGetExpDate.AddHours(1.0);
    #endregion

    public void SetBg(int bgID, AquariumSpriteContainer backgroundSpriteContainer, AquariumPrefabContainer bgPrefabContainer)
    {
        backgroundData = new AquariumBackgroundData(tankID, (E.Aquarium)bgID, backgroundSpriteContainer, bgPrefabContainer);
    }
    /// <summary>
    /// Expects a collection entry for the fish id, since it is dereferenced directly. The entry is
    /// marked owned and the alarm raised before the fish joins the list.
    /// </summary>
    public void AddFish(AquariumFishData data)
    {
        var coll = CollectionManager.Instance.GetCollectionData(data.fishId);
        coll.isOwned = true;
        ContentsAlarmManager.Instance.AddAlarm(E.Alarm.FullBonusFish);

        containedFishDatas.Add(data);
    }
    /// <summary>
    /// Groups fish by id and takes the capacity from each group's first fish, sorting by id
    /// descending. For example, ids 2,5,2 yield (5,1) then (2,2).
    /// </summary>
    public List<CurrentCountData> GetCurrFishCountData()
    {
        return containedFishDatas.GroupBy(
            (AquariumFishData fishData) => fishData.fishId).Select(
            (IGrouping<int, AquariumFishData> fishGroup) => fishGroup
            ).Select((IGrouping<int, AquariumFishData> x) => new CurrentCountData(x.Key, x.Count(), x.First().Capacity))
            .OrderByDescending((CurrentCountData x) => x.dataID).ToList();
    }
    public List<CurrentCountData> GetCurrDecoCountData()
    {
        return containedDecoDatas.GroupBy(
            (AquariumDecoData decoData) => decoData.decoId).Select(
            (IGrouping<int, AquariumDecoData> decoGroup) => decoGroup
            ).Select((IGrouping<int, AquariumDecoData> x) => new CurrentCountData(x.Key, x.Count(), 0))
            .OrderByDescending((CurrentCountData x) => x.dataID).ToList();
    }
    public void OutDeco(AquariumDecoData removeDecoData)
    {
        containedDecoDatas.Remove(removeDecoData);
    }
    /// <summary>
    /// Removes only the first decoration with a matching id; an unknown id changes nothing.
    /// </summary>
    public void OutDeco(Guid id)
    {
        var decoData = containedDecoDatas.FirstOrDefault((AquariumDecoData x) => x.id == id);
        if (decoData != null)
        {
            containedDecoDatas.Remove(decoData);
        }
    }
    internal void OutFish(Guid id)
    {
        var fish = containedFishDatas.FirstOrDefault((AquariumFishData x) => x.id == id);
        if (fish != null)
        {
            containedFishDatas.Remove(fish);
        }
    }
    /// <summary>
    /// True when LastGetExpDate equals today's midnight exactly, or when at least an hour has
    /// passed since it.
    /// </summary>
    internal bool Done(DateTime currTime)
    {
        var result = !((!LastGetExpDate.Equals(DateTime.Today)) && (!(currTime >= NextGetExpTime)));
        return result;
    }
    internal int GetBoostPrice(DateTime currTime)
    {
        // The difference is positive only if LastGetExpDate lies after currTime; otherwise it
        // clamps to 0. Truncation turns 3.5 hours into 3.
        var diffHour = Mathf.Max(0, (int)(LastGetExpDate - currTime).TotalHours);
        var cost = AquariumMath.GetCost(diffHour);
        return cost;
    }
    internal int GetCurrentGetExp(DateTime currTime)
    {
        // The rate counts from the midnight of the last date, doubled. With GetExp at 240, noon of
        // that same day gives rate 1, so floor(20 × 1) = 20. Negative results clamp to 0.
        var realLastDate = new DateTime(LastGetExpDate.Year, LastGetExpDate.Month, LastGetExpDate.Day);
        var emptyRateByToday = (float)(currTime - realLastDate).TotalDays * 2f;
        var baseExp = Mathf.FloorToInt((AquariumMath.GetExp(MaxFishCapacity) / 24f * 2f) * emptyRateByToday);
        var exp = Mathf.Max(0, baseExp);
        return exp;
    }
    internal int GetTotalExpOnFinish()
    {
        // Per-hour exp is floored before multiplying, so GetExp 250 gives 10 × 48 = 480.
        var totalExp = Mathf.FloorToInt(AquariumMath.GetExp(MaxFishCapacity) / 24f) * 48;
        return totalExp;
    }
    public int GetExpPerHour()
    {
        var totalExp = Mathf.FloorToInt(AquariumMath.GetExp(MaxFishCapacity) / 24f) * 48;
        // Dividing back by 48 returns the floored per-hour value, e.g. 10.
        var hourExp = Mathf.Max(0, totalExp / 48);
        return hourExp;
    }
    internal void AddDeco(AquariumDecoData decoData)
    {
        containedDecoDatas.Add(decoData);
    }

    /// <summary>
    /// backgroundData stays null until SetBg is called, so capacity reads fail before then.
    /// </summary>
    public WaterTankData(int tankID)
    {
        this.tankID = tankID;
        containedFishDatas = new List<AquariumFishData>();
        containedDecoDatas = new List<AquariumDecoData>();
    }
}
