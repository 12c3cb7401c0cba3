/*
 * Tracks one tank's experience. Fish now in the tank earn from their own tankInDate, and that is
 * added to the stored outFishExp. SetAsDone freezes the total into DoneExp, which both getters
 * then return. ExpGetPrice turns the tank's hourly rate into a gem price through a boost table
 * row, then raises it 10% per extra tank.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class UserTankExpData
{
    public int tankID;

    public int outFishExp;

    public DateTime lastGetExpTime;

    public bool Done { get; set; }

    public int DoneExp;

    public int GetCurrentExp(DateTime currentTime)
    {
        if (Done)
        {
            return DoneExp;
        }
        else
        {
            var fishList = TankFishHolder.Instance[tankID];
            if (fishList != null)
            {
                // An empty list adds 0; the summed fish exp is rounded once as a whole.
                int fishInTankExp = fishList.Count == 0 ? 0 : ApproximateFloorToInt(fishList.Sum(x => GetCurrentFishExp(x, currentTime)));
                int currExp = fishInTankExp + outFishExp;
                // A negative total is logged and still returned.
                if (currExp < 0)
                {
                    Debug.LogError("error Exp Under 0 "+tankID);
                    MyUtill.LogNonFatal("incorrect Exp");
                }
                return currExp;
            }
            else
            {
                return outFishExp;
            }
        }
    }

    private int ApproximateFloorToInt(float value)
    {
        // Rounding to two decimals first turns 2.9999 into 3.00 before the int conversion.
        return ((float)Math.Round(value, 2)).ApproximateFloorToInt();
    }

    public int GetLeftExpOnSkip(DateTime currentTime)
    {
        return GetCurrentExpPerHour();
    }

    public int GetTotalExp()
    {
        if (Done)
        {
            return DoneExp;
        }
        var fishList = TankFishHolder.Instance[tankID];
        if (fishList == null)
        {
            return outFishExp;
        }
        // Unlike GetCurrentExp, each fish is measured up to lastGetExpTime and cast to int before
        // summing.
        return fishList.Sum(x => (int)GetCurrentFishExp(x, lastGetExpTime)) + outFishExp;
    }

    public int ExpGetPrice(DateTime currentTime)
    {
        int baseExp = GetCurrentExpPerHour();

        if (baseExp == 0)
        {
            return 0;
        }

        int normalPrice = FormulaBase.GetCostBasedOnResUkey(Local.Gold);

        // The boost price is scaled by the ratio of the gem cost to the gold cost.
        int price = GetBoostPrice(baseExp) * FormulaBase.GetCostBasedOnResUkey(Local.Gem) / normalPrice;

        int tanksCount = AquariumManager.Instance.tankEntities.Count;
        // Example: with 3 tanks a price of 100 becomes 110, then 121, truncated at each step.
        for (int i = 1; i < tanksCount; i++)
        {
            price = (int)(price * 1.1f);
        }

        return price >= 1 ? price : 1;
    }

    public int GetCurrentExpPerHour()
    {
        // Sums BasePerHour without MixingFactor and truncates the total.
        return (int)TankFishHolder.Instance[tankID].Sum(x => FishDataHolder.Instance.data[x.fishID].BasePerHour);
    }

    public bool IsDone(DateTime currTime)
    {
        return currTime >= AquariumBooster.GetTargetTime(this);
    }

    public void ResetToCurrTime(DateTime currTime)
    {
        lastGetExpTime = currTime;
    }

    public void SetAsDone(DateTime currTime)
    {
        // Computed before Done is set, because once it is set GetCurrentExp returns DoneExp.
        DoneExp = GetCurrentExp(currTime);
        Done = true;
    }

    static float GetCurrentFishExp(UserAquariumFishData fishData, DateTime currentTime)
    {
        // Experience earned since the fish entered the tank.
        return FormulaBase.ApproximateFloorToInt(fishData.GetExpOnTimeSpan(currentTime - fishData.tankInDate));
    }

    int GetBoostPrice(int skipExpOnGet)
    {
        if (skipExpOnGet == 0)
        {
            return 0;
        }

        var rawDatas = DBManager.LoadAquaBoostDatas();

        float price = 0f;

        // The row whose exp range holds the request sets the gear rate. First throws if no row
        // matches.
        var boostRawData = rawDatas.First(x => x.min_exp <= skipExpOnGet && skipExpOnGet <= x.max_exp);

        // A rate of 1.2 with 120 requested gives 144.
        price = boostRawData.gear_rate * skipExpOnGet;

        return FormulaBase.ApproximateFloorToInt(price);
    }
}
