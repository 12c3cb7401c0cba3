using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Movement state that makes the monster follow a path.
/// </summary>
public class LeviathanMoveStateFollowPath : FsmState<Leviathan>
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
