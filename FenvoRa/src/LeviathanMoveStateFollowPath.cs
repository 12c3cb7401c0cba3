/*
 * Moves the boss along the background's exit path while this state runs and faces it forward every
 * frame; the path is killed when the state ends.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class LeviathanMoveStateFollowPath : FsmState<Leviathan>
{
    public override void OnEnd(Leviathan target)
    {
        target.KillPath();
    }

    /// <summary>
    /// Swims the background's way out, looping it.
    /// </summary>
    public override void OnStart(Leviathan target)
    {
        var path = target.Background.LeviathnOutPath;
        // The path object's own position goes first, so the route starts there before its
        // waypoints.
        var points = new List<Vector3> { path.transform.position };
        points.AddRange(path.wps);
        target.MovePath(points, path.duration);
    }

    public override void OnUpdate(Leviathan target)
    {
        target.SetToLookForward();
    }
}
