using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class LeviathanMoveStateIdle : FsmState<Leviathan>
{
    private Vector3 _currentVelocity;
    /// <summary>
    /// Steering limit, which is 3 by default.
    /// </summary>
    private float _maxForce = 3f;
    private Vector3 _targetPos;
    private Vector3 _currDirection;
    
    public override void OnEnd(Leviathan target)
    {
    }

    public override void OnStart(Leviathan target)
    {
    }

    public override void OnUpdate(Leviathan target)
    {
    }

    /// <summary>
    /// Picks the next position the seek steering heads for.
    /// </summary>
    private Vector3 GetNextTargetPos(Leviathan leviathan)
    {
        return default;
    }
    
    private Vector3 GetSeekSteering(Vector3 currPosition, float speed)
    {
        return default;
    }
}
