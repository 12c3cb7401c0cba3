/*
 * Idle phase of the boss: on entry it keeps the skill timer running between skills, starts it and
 * hands movement to the idle move state, and on exit it stops the skills.
 */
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
        target.SkillAi.SetToNonStopMode();
        target.StartSkillAi();
        target.SetMoveState(new LeviathanMoveStateIdle());
    }

    public override void OnEnd(Leviathan target)
    {
        target.StopSkillAi();
    }

    /// <summary>
    /// The boss keeps its eyes on the diver.
    /// </summary>
    public override void OnUpdate(Leviathan target)
    {
        // Read again every frame, so the look follows the player as they move.
        _targetPos = PlayerCharacter.instance.transform.position;
        target.SetLookPosition(_targetPos);
    }
}
