/*
 * Steers one agent with boids rules and moves its transform one step per UpdateMovable. Each
 * update, CalcTarget averages four accelerations: cohesion toward neighbors, separation from close
 * ones, alignment with their velocities, and a steer toward a look-ahead point. Raycasts against
 * decorations bend that point away from obstacles and from colliders touching the target bound's
 * edges. UpdateMovable adds the acceleration to Velocity, caps and floors the speed, advances the
 * local position, and turns the transform to face its heading. With no neighbor slots, the
 * acceleration is zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

public class FlockAgent : IMovable

{
    /// <summary>
    /// Reads the local position, so all distance and steering math here works in the parent's
    /// space.
    /// </summary>
    public Vector3 Position => _transform.localPosition;
    /// <summary>
    /// Starts at zero and changes only in UpdateMovable. Neighbors read it for alignment.
    /// </summary>
    public Vector3 Velocity { get; private set; }
    /// <summary>
    /// Holds the last result of CalcTarget.
    /// </summary>
    public Vector3 Acceleration { get; private set; }

    /// <summary>
    /// Holds the tuning values (speeds, distances, look-ahead frames, target bound) read by every
    /// step. It is set through SetData.
    /// </summary>
    [SerializeField] FlockAgentData _data;

    /// <summary>
    /// Slots may be null, and the rule methods skip them. The array length, not the count of
    /// non-null slots, decides whether flocking runs.
    /// </summary>
    private FlockAgent[] _neighbors;
    /// <summary>
    /// Counts slots, including null ones.
    /// </summary>
    public int GetNeighborCount()
    {
        return _neighbors.Length;
    }

    public static List<FlockAgent> all = new List<FlockAgent>();
    
    private Transform _transform;

    /// <summary>
    /// Only the sweep rays use this mask. The escape-direction raycasts pass no mask and test the
    /// default raycast layers.
    /// </summary>
    private static readonly int targetLayerMask = LayerMask.GetMask("Decoration");

    /// <summary>
    /// SetData, SetTransform and SetNeighbor must all run before UpdateMovable, which reads _data,
    /// _transform and _neighbors.
    /// </summary>
    public void SetData(FlockAgentData data)
    {
        _data = data;
    }

    public void SetTransform(Transform transform)
    {
        _transform = transform;
    }

    /// <summary>
    /// Keeps the caller's array itself, so later changes to its slots are seen here.
    /// </summary>
    public void SetNeighbor(FlockAgent[] neighbors)
    {
        _neighbors = neighbors;
    }

    void IMovable.InitMovable()
    {
    }

    
    /// <summary>
    /// The four terms count equally. For example, cohesion (2,0), separation (0,0), alignment (1,0)
    /// and target (1,0) sum to (4,0) and give (1,0).
    /// </summary>
    private Vector3 GetFlockAcceleration(FlockAgent[] neighbors)
    {
        var coVec = GetCohesionVector(neighbors);
        var saVec = GetSeparateVector(neighbors);
        var alVec = GetAlignVector(neighbors);
        
        // GetTargetVector yields a point, which the steer method turns into an acceleration toward
        // it.
        var currPosAcc = GetSteerToTargetPositionAcceleration(GetTargetVector());
        
        return (coVec + saVec + alVec + currPosAcc) / 4f;
    }

    private Vector3 GetTargetVector()
    {
        Vector3 retVec = Position;
        // The point ahead is position plus velocity times VelocityLookAheadFrames. For example,
        // (1,0) + (0.5,0) × 4 = (3,0).
        retVec += Velocity * _data.VelocityLookAheadFrames;
        if (_neighbors.Length > 0)
        {
            // The look-ahead point goes in as dir and comes back unchanged if no ray hits.
            Vector3 vec = GetTargetVectorToDir(retVec, out bool hit);
            // Drawn in the scene view only, red when a ray hit.
            Debug.DrawLine(Position, retVec, hit ? Color.red : Color.magenta);
            retVec = vec;
        }
        return retVec;
    }

    /// <summary>
    /// Sweeps a fan of rays around the agent. A hit on a bound wall replaces the point. An obstacle
    /// hit adds an offset to it, so offsets from several obstacles add up. A break ends the sweep
    /// and returns retVec as it stood before that hit.
    /// </summary>
    private Vector3 GetTargetVectorToDir(Vector3 dir, out bool hit)
    {
        Vector3 retVec = dir;
        hit = false;
        // Uses angles 1, 31, … 331: twelve directions 30 degrees apart, offset by one degree.
        for (int i = 1; i < 360; i += 30)
        {
            // The unit vector at angle i is handed to SimTool.Rotate with the agent's z angle.
            Vector3 forward = SimTool.Rotate(new Vector3(Mathf.Cos(i * Mathf.Deg2Rad), Mathf.Sin(i * Mathf.Deg2Rad), 0), _transform.rotation.eulerAngles.z);
            // Rays start one look-ahead step behind the agent and reach RaylookAheadFrames units.
            RaycastHit2D rh = Physics2D.Raycast(Position - Velocity * _data.VelocityLookAheadFrames, forward, _data.RaylookAheadFrames, targetLayerMask);
            Debug.DrawLine(Position - Velocity * _data.VelocityLookAheadFrames, Position + forward * _data.RaylookAheadFrames, Color.blue);
            if (rh.collider != null)
            {
                hit = true;
                // A collider is treated as a bound wall only if a bounds edge exactly equals an
                // edge of TargetBound. Every other hit goes to the obstacle branch.
                if (rh.collider.bounds.max.x == _data.TargetBound.xwMax || rh.collider.bounds.max.y == _data.TargetBound.yhMax || rh.collider.bounds.min.x == _data.TargetBound.xwMin || rh.collider.bounds.min.y == _data.TargetBound.yhMin)
                {
                    var rotationBackupValue = _transform.rotation.eulerAngles.z;
                    // Maps the z rotation into -180..180, so 300 becomes -60 and the quadrant
                    // tests below work.
                    if (rotationBackupValue > 180 ) 
                        rotationBackupValue -= 360;
                    Vector3 newDir = Vector3.zero;
                    // Each quadrant turns Velocity by ±90 degrees plus a random offset. Rotations
                    // of exactly 0, ±90 or 180 match no branch, which leaves newDir zero and the
                    // point at Position.
                    if (rotationBackupValue < 0 && rotationBackupValue > -90)
                    {
                        // Within 30 degrees of level (here -30..0), y is forced non-negative and a
                        // long ray tests the direction. A clear ray breaks the sweep. A blocked
                        // one draws again with x forced non-negative instead.
                        if (rotationBackupValue > -30)
                        {
                            // The int Range excludes 80, so the offset is -80..79 and the turn is
                            // 10..169 degrees from Velocity.
                            newDir = Quaternion.AngleAxis(90 + Random.Range(-80, 80), Vector3.forward) * Velocity;
                            newDir.Normalize();
                            newDir = new Vector3(newDir.x, Mathf.Abs(newDir.y), newDir.z);
                            RaycastHit2D rh2 = Physics2D.Raycast(Position - Velocity * _data.VelocityLookAheadFrames, newDir, 10000);
                            Debug.DrawLine(Position - Velocity * _data.VelocityLookAheadFrames, Position + newDir * _data.RaylookAheadFrames, Color.white);
                            if (rh2.collider == null)
                                break;
                            else
                            {
                                newDir = Quaternion.AngleAxis(90 + Random.Range(-80, 80), Vector3.forward) * Velocity;
                                newDir.Normalize();
                                newDir = new Vector3(Mathf.Abs(newDir.x), newDir.y, newDir.z);
                            }
                        }
                        else
                        {
                            // Steeper headings skip the ray test and only force x non-negative.
                            newDir = Quaternion.AngleAxis(90 + Random.Range(-80, 80), Vector3.forward) * Velocity;
                            newDir.Normalize();
                            newDir = new Vector3(Mathf.Abs(newDir.x), newDir.y, newDir.z);                        
                        }
                    }
                    else if (rotationBackupValue < -90 && rotationBackupValue > -180)
                    {
                        // Mirrors the branch above for -90..-180, turning -170..-11 degrees. The
                        // ray-tested band is -150..-90.
                        if (rotationBackupValue > -150)
                        {
                            newDir = Quaternion.AngleAxis(-90 + Random.Range(-80, 80), Vector3.forward) * Velocity;
                            newDir.Normalize();
                            newDir = new Vector3(newDir.x, Mathf.Abs(newDir.y), newDir.z);
                            RaycastHit2D rh2 = Physics2D.Raycast(Position - Velocity * _data.VelocityLookAheadFrames, newDir, 10000);
                            Debug.DrawLine(Position - Velocity * _data.VelocityLookAheadFrames, Position + newDir * _data.RaylookAheadFrames, Color.white);
                            if (rh2.collider == null)
                                break;
                            else
                            {
                                newDir = Quaternion.AngleAxis(-90 + Random.Range(-80, 80), Vector3.forward) * Velocity;
                                newDir.Normalize();
                                newDir = new Vector3(Mathf.Abs(newDir.x), newDir.y, newDir.z);
                            }                            
                        }
                        else
                        {
                            newDir = Quaternion.AngleAxis(-90 + Random.Range(-80, 80), Vector3.forward) * Velocity;
                            newDir.Normalize();
                            newDir = new Vector3(Mathf.Abs(newDir.x), newDir.y, newDir.z);
                        }
                    }
                    else if (rotationBackupValue > 0 && rotationBackupValue < 90)
                    {
                        // For 0..90, the ray-tested band is 0..30, and there y is forced
                        // non-positive.
                        if (rotationBackupValue < 30)
                        {
                            newDir = Quaternion.AngleAxis(90 + Random.Range(-80, 80), Vector3.forward) * Velocity;
                            newDir.Normalize();
                            newDir = new Vector3(newDir.x, -Mathf.Abs(newDir.y), newDir.z);
                            RaycastHit2D rh2 = Physics2D.Raycast(Position - Velocity * _data.VelocityLookAheadFrames, newDir, 10000);
                            Debug.DrawLine(Position - Velocity * _data.VelocityLookAheadFrames, Position + newDir * _data.RaylookAheadFrames, Color.white);
                            if (rh2.collider == null)
                                break;
                            else
                            {
                                newDir = Quaternion.AngleAxis(90 + Random.Range(-80, 80), Vector3.forward) * Velocity;
                                newDir.Normalize();
                                newDir = new Vector3(Mathf.Abs(newDir.x), newDir.y, newDir.z);
                            }
                        }
                        else
                        {
                            newDir = Quaternion.AngleAxis(90 + Random.Range(-80, 80), Vector3.forward) * Velocity;
                            newDir.Normalize();
                            newDir = new Vector3(Mathf.Abs(newDir.x), newDir.y, newDir.z);
                        }
                    }
                    else if (rotationBackupValue < 180 && rotationBackupValue > 90)
                    {
                        // For 90..180, the ray-tested band is 90..150, turning -170..-11 degrees
                        // with y non-positive.
                        if (rotationBackupValue < 150)
                        {
                            newDir = Quaternion.AngleAxis(-90 + Random.Range(-80, 80), Vector3.forward) * Velocity;
                            newDir.Normalize();
                            newDir = new Vector3(newDir.x, -Mathf.Abs(newDir.y), newDir.z);
                            RaycastHit2D rh2 = Physics2D.Raycast(Position - Velocity * _data.VelocityLookAheadFrames, newDir, 10000);
                            Debug.DrawLine(Position - Velocity * _data.VelocityLookAheadFrames, Position + newDir * _data.RaylookAheadFrames, Color.white);
                            if (rh2.collider == null)
                                break;
                            else
                            {
                                newDir = Quaternion.AngleAxis(-90 + Random.Range(-80, 80), Vector3.forward) * Velocity;
                                newDir.Normalize();
                                newDir = new Vector3(Mathf.Abs(newDir.x), newDir.y, newDir.z);
                            }
                        }
                        else
                        {
                            newDir = Quaternion.AngleAxis(-90 + Random.Range(-80, 80), Vector3.forward) * Velocity;
                            newDir.Normalize();
                            newDir = new Vector3(Mathf.Abs(newDir.x), newDir.y, newDir.z);
                        }
                    }
                    Debug.DrawLine(Position - Velocity * _data.VelocityLookAheadFrames, Position + newDir * (_data.RaylookAheadFrames * 2), hit ? Color.red : Color.magenta);
                    // The new point lies two look-ahead distances out along newDir, replacing
                    // earlier results. For example, Position (0,0), newDir (0,1) and
                    // RaylookAheadFrames 3 give (0,6).
                    retVec = Position + newDir * (_data.RaylookAheadFrames * 2);
                }
                else
                {
                    // Turns the hit ray's direction by 180 degrees, plus or minus up to 80,
                    // pointing broadly away from the obstacle.
                    Vector3 newDir = Quaternion.AngleAxis(180 + Random.Range(-80, 80), Vector3.forward) * forward;
                    newDir.Normalize();
                    RaycastHit2D rh2 = Physics2D.Raycast(Position - Velocity * _data.VelocityLookAheadFrames, newDir, 10000);
                    Debug.DrawLine(Position - Velocity * _data.VelocityLookAheadFrames, Position + newDir * _data.RaylookAheadFrames, Color.white);
                    if (rh2.collider == null)
                    {
                        // Replaces each component with a TargetBound edge chosen by its sign (x >
                        // 0 takes xwMin, otherwise xwMax; likewise for y), then casts along that
                        // vector as a direction.
                        Vector3 newInBoundVec = newDir;
                        if (newInBoundVec.x > 0)
                            newInBoundVec.x = _data.TargetBound.xwMin;
                        else
                            newInBoundVec.x = _data.TargetBound.xwMax;
                        if (newInBoundVec.y > 0)
                            newInBoundVec.y = _data.TargetBound.yhMin;
                        else
                            newInBoundVec.y = _data.TargetBound.yhMax;
                        RaycastHit2D rh3 = Physics2D.Raycast(Position - Velocity * _data.VelocityLookAheadFrames, newInBoundVec, 10000);
                        // If both rays are clear, the sweep ends with retVec unchanged. Otherwise
                        // the point moves RaylookAheadFrames along newDir.
                        if (rh3.collider == null)
                            break;
                        else
                            retVec += newDir * _data.RaylookAheadFrames;
                    }
                    else
                        retVec += newDir * _data.RaylookAheadFrames;
                    Debug.DrawLine(Position - Velocity * _data.VelocityLookAheadFrames, retVec, hit ? Color.red : Color.magenta);
                }
            }
        }
        return retVec;
    }

    /// <summary>
    /// Null slots are skipped. Dividing by count plus one counts this agent, whose own position
    /// is summed too; the result steers from this agent toward that average.
    /// </summary>
    private Vector3 GetCohesionVector(FlockAgent[] neighbors)
    {
        var retVec = Vector3.zero;

        // An empty array gives zero. An array of only nulls gives Position / 1 - Position, which
        // is also zero.
        if (neighbors.Length == 0)
        {
            return retVec;
        }

        int neighborNum = 0;
        Vector3 positionSum = Vector3.zero;
        foreach (var neighbor in neighbors)
        {
            if (neighbor == null)
                continue;
            neighborNum++;
            positionSum += neighbor.Position;
        }

        // E.g. neighbors at (2,0) and (4,0) with this agent at (0,0) give (6,0)/3 = (2,0).
        var averagePos = (positionSum + Position) / (neighborNum + 1);

        return averagePos - Position;
    }

    /// <summary>
    /// Sums neighbor velocities and divides by count plus one. For example, two neighbors at (3,0)
    /// give (6,0) / 3 = (2,0), which is returned as is.
    /// </summary>
    private Vector3 GetAlignVector(FlockAgent[] neighbors)
    {
        var retVec = Vector3.zero;

        if (neighbors.Length == 0)
        {
            return retVec;
        }

        int neighborNum = 0;
        Vector3 facingSum = Vector3.zero;
        foreach (var neighbor in neighbors)
        {
            if (neighbor == null)
                continue;
            neighborNum++;
            facingSum += neighbor.Velocity;
        }

        var averageFacing = facingSum / (neighborNum + 1);

        return averageFacing;
    }

    /// <summary>
    /// Each neighbor within NeighborhoodDist pushes away with strength 1 / distance, so one at
    /// distance 0.5 adds a unit vector times 2. A neighbor at the same position adds nothing.
    /// </summary>
    private Vector3 GetSeparateVector(FlockAgent[] neighbors)
    {
        var retVec = Vector3.zero;

        if (neighbors.Length == 0)
        {
            return retVec;
        }

        int neighborNum = 0;
        foreach (var neighbor in neighbors)
        {
            if (neighbor == null)
                continue;
            
            if (Vector3.Distance(this.Position, neighbor.Position) <= _data.NeighborhoodDist)
            {
                neighborNum++;
                Vector3 v = (this.Position - neighbor.Position);
                if (v != Vector3.zero)
                    retVec += v.normalized / Vector3.Distance(this.Position, neighbor.Position);
            }
        }

        if (neighborNum == 0)
            return Vector3.zero;

        return retVec;
    }

    /// <summary>
    /// Turns a target point into an acceleration: the desired velocity toward it, minus twice the
    /// current velocity, scaled by MaxSteerForce / MaxSpeed.
    /// </summary>
    private Vector3 GetSteerToTargetPositionAcceleration(Vector3 targetPosition)
    {
        var retVec = Vector3.zero;
        
        // di and dx form a window, SlowDist and HalfDist shrunk by up to 9% and 29%, times
        // MaxSpeed. For example, MaxSpeed 2, SlowDist 10 and a roll of 5 give 2 × (10 − 0.5) = 19.
        float di = _data.MaxSpeed * (_data.SlowDist - (_data.SlowDist / 100 * Random.Range(0, 10)));
        float dx = _data.MaxSpeed * (_data.HalfDist - (_data.HalfDist / 100 * Random.Range(0, 30)));
        float targetDistance = Vector3.Distance(targetPosition, Position);
        // A distance inside [di, dx] makes the ratio 1 and the desired speed MaxSpeed. Outside it,
        // the speed is a random value from MaxSpeed/2 to MaxSpeed.
        float same = targetDistance >= di && targetDistance <= dx ? targetDistance : 0;
        float value = same == 0 ? Random.Range(_data.MaxSpeed / 2, _data.MaxSpeed) : _data.MaxSpeed * Mathf.Clamp(targetDistance / same, 0, 1);

        var targetVector = targetPosition - _transform.localPosition;
        
        // For example, MaxSpeed 2, MaxSteerForce 0.5, a target to the right, Velocity (1,0) and a
        // desired speed of 2 give ((2,0) − (2,0)) × 0.25 = zero.
        retVec = (targetVector.normalized * value - Velocity * 2) * (_data.MaxSteerForce / _data.MaxSpeed); 
        
        return retVec;
    }

    Vector3 IMovable.CalcTarget()
    {
        // With no neighbor slots, the agent coasts, subject only to the speed cap and floor.
        if (_neighbors.Length > 0)
        {
            return GetFlockAcceleration(_neighbors);
        }

        return Vector3.zero;
    }

    void IMovable.UpdateMovable()
    {
        Acceleration = (this as IMovable).CalcTarget();

        // Above MaxSpeed, the velocity is cut to MaxSpeed, the acceleration is added, and the sum
        // is scaled by VelocitySlowSpeedRatio. Otherwise the acceleration is simply added.
        if (Velocity.magnitude > _data.MaxSpeed) 
            Velocity = (Velocity.normalized * _data.MaxSpeed + Acceleration) * _data.VelocitySlowSpeedRatio;
        else
            Velocity += Acceleration;

        // Each axis whose SimTool.Abs value is not above MinSpeedForward is set to
        // ±MinSpeedForward by its sign, with 0 counted as positive. z is zeroed.
        Velocity = new Vector3(SimTool.Abs(Velocity.x) > _data.MinSpeedForward == true ? Velocity.x :
            Velocity.x >= 0 ? _data.MinSpeedForward : -_data.MinSpeedForward
            , SimTool.Abs(Velocity.y) > _data.MinSpeedForward == true ? Velocity.y :
            Velocity.y >= 0 ? _data.MinSpeedForward : -_data.MinSpeedForward, 0);

        // The step scales with SimulationManager's TimeFrames.
        _transform.localPosition += Velocity * SimulationManager.Instance.TimeFrames ;
        
        // Adding and then subtracting the position cancels, so tempForward equals
        // Velocity.normalized.
        var tempForward = _transform.localPosition + Velocity.normalized;
        tempForward -= _transform.localPosition;
        // This is the angle from the left vector to the heading, so the left side leads. FlipX
        // turns the transform a further 180 degrees, so the right side leads instead.
        var angle = Vector2.SignedAngle(Vector3.left, tempForward);
        if (_data.FlipX)
            _transform.localRotation = Quaternion.Euler(0, 0, angle - 180);
        else
            _transform.localRotation = Quaternion.Euler(0, 0, angle);
    }
}
