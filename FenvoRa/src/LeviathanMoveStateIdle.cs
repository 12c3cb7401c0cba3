/*
 * Wanders the boss's head between random points inside its bound area with seek steering: each
 * frame the velocity turns toward the target by a force capped at 3, is capped again at the boss's
 * speed, and moves the head; within 0.5 units a new point is drawn.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class LeviathanMoveStateIdle : FsmState<Leviathan>
{
    private Vector3 _currentVelocity;
    private float _maxForce = 3f;
    private Vector3 _targetPos;
    private Vector3 _currDirection;
    
    public override void OnEnd(Leviathan target)
    {
        _currentVelocity = Vector3.zero;
    }

    public override void OnStart(Leviathan target)
    {
        // Velocity starts from zero on entry, as on exit, so the head eases back up to speed each
        // time this state is used.
        _currentVelocity = Vector3.zero;
        _targetPos = GetNextTargetPos(target);
        target.SetLookModeToPassive();
    }

    /// <summary>
    /// Steers the head toward the target at the boss's speed; near it, picks the next one.
    /// </summary>
    public override void OnUpdate(Leviathan target)
    {
        Vector3 position = target.GetHeadPosition();
        _currentVelocity += GetSeekSteering(position, target.Speed) * Time.deltaTime;
        _currentVelocity = Vector3.ClampMagnitude(_currentVelocity, target.Speed);
        position += _currentVelocity * Time.deltaTime;
        // The new world position is turned into the boss's local space before it goes to
        // SetHeadPosition.
        target.SetHeadPosition(target.transform.InverseTransformPoint(position));
        if (_currentVelocity != Vector3.zero)
            _currDirection = _currentVelocity.normalized;

        // Vector2 drops z, so only the xy distance to the target counts.
        if (Vector2.Distance(position, _targetPos) < 0.5f)
            _targetPos = GetNextTargetPos(target);
    }

    private Vector3 GetNextTargetPos(Leviathan leviathan)
    {
        Bounds bounds = leviathan.Bound.bounds;
        return new Vector3(Random.Range(bounds.min.x, bounds.max.x), Random.Range(bounds.min.y, bounds.max.y), 0f);
    }
    
    private Vector3 GetSeekSteering(Vector3 currPosition, float speed)
    {
        Vector3 desired = _targetPos - currPosition;
        desired.z = 0f;
        desired = desired.normalized * speed;
        // At rest with speed 4 and the target to the right, desired is (4,0,0), minus zero
        // velocity, clamped to (3,0,0).
        return Vector3.ClampMagnitude(desired - _currentVelocity, _maxForce);
    }
}
