using System;
using Random = UnityEngine.Random;
using UnityEngine;

/// <summary>
/// Movement state in which the monster stops.
/// </summary>
public class LeviathanMoveStateStop : FsmState<Leviathan>
{
    public override void OnEnd(Leviathan target)
    {
    }

    public override void OnStart(Leviathan target)
    {
    }

    public override void OnUpdate(Leviathan target)
    {
    }
}
