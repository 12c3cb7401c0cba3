using UnityEngine;

// The home angler's waits, one second and its halves and multiples of game time.

public class HalfSecond : CustomYieldInstruction
{
    readonly float until = Time.time + 0.5f;
    public override bool keepWaiting { get { return Time.time < until; } }
}

public class OneSecond : CustomYieldInstruction
{
    readonly float until = Time.time + 1f;
    public override bool keepWaiting { get { return Time.time < until; } }
}

public class TwoSecond : CustomYieldInstruction
{
    readonly float until = Time.time + 2f;
    public override bool keepWaiting { get { return Time.time < until; } }
}

public class ThreeSecond : CustomYieldInstruction
{
    readonly float until = Time.time + 3f;
    public override bool keepWaiting { get { return Time.time < until; } }
}
