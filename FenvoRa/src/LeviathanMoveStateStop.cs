/*
 * Holds the boss's head still: on entry any path is killed and the head's world position saved,
 * each frame it is written back, and on exit the boss faces forward again.
 */
using System;
using Random = UnityEngine.Random;
using UnityEngine;

public class LeviathanMoveStateStop : FsmState<Leviathan>
{
    public override void OnEnd(Leviathan target)
    {
        target.SetToLookForward();
    }

    private Vector3 _stopPosition;

    public override void OnStart(Leviathan target)
    {
        target.KillPath();
        target.SetLookModeToPassive();
        _stopPosition = target.GetHeadPosition();
    }

    /// <summary>
    /// The head stays where it stopped.
    /// </summary>
    public override void OnUpdate(Leviathan target)
    {
        // Saved in world space and converted every frame, so the head keeps its world place even
        // if the boss's transform moves.
        target.SetHeadPosition(target.transform.InverseTransformPoint(_stopPosition));
    }
}
