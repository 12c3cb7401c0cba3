using System;
using Random = UnityEngine.Random;
using UnityEngine;

public class LeviathanIdleState : FsmState<Leviathan>
{
    private Vector3 _currentVelocity;
    private Vector3 _targetPos;
    private Vector3 _currDirection;
    
    public override void OnStart(Leviathan target)
    {
        // Entering idle switches the skill AI to non-stop mode.
        target.SkillAi.SetToNonStopMode();
    }

    public override void OnEnd(Leviathan target)
    {
    }

    public override void OnUpdate(Leviathan target)
    {
    }
}
