/*
 * Computes the trader's coin and gear exchange prices and rewards from how often the trader was
 * met. Prices are rounded up to a multiple of 10000.
 */
using System;
using UnityEngine;

public class TraderPriceCalculator
{
    public static bool CanBuyCoinToGear()
    {
        // Counts 0 to 9 allow another exchange this week.
        return Global.currentWeekCoinToGearChangeCount < 10;
    }

    public static int GetCoinToGearPrice(int traderMetCount, int buyCount)
    {
        // Example: met 1 and bought 1 gives 1.45 × 1.0 × 10000, about 14500, which rounds up to
        // 20000.
        return TraderPriceCalculator.RoundFrom10000((int)Math.Ceiling(((traderMetCount + 1) * 0.45f + 0.55f) * (buyCount * 0.41f + 0.59f) * 10000f));
    }

    private static int RoundFrom10000(int value)
    {
        return (int)Math.Ceiling(value / 10000.0) * 10000;
    }

    public static int GetGearToCoinPrice(int traderMetCount)
    {
        return TraderPriceCalculator.RoundFrom10000((int)Math.Ceiling(((traderMetCount + 1) * 0.3f + 0.7f) * 10000.0));
    }

    public static int GetCoinToGearReward(bool negotiated, int traderMetCount)
    {
        if (!negotiated)
        {
            // Without negotiation the reward is flat.
            return 100;
        }
        return (int)Math.Ceiling(((traderMetCount + 1) * 0.3f + 0.7f) * 100.0);
    }

    public static int GetGearToCoinReward(bool negotiated, int traderMetCount)
    {
        if (!negotiated)
        {
            return 1;
        }
        return (int)Math.Ceiling((traderMetCount + 1) * 0.45f + 0.55f);
    }

    public const int MAX_COIN_TO_GEAR_COUNT = 10;
}
