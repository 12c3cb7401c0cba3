using UnityEngine;

/// <summary>
/// 오브젝트 이동방식 조종
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class SteeringBehavior : MonoBehaviour
{
    public enum SteeringType
    {
        Arrive, // 도착
    }

    [SerializeField]
    private float _maxSpeed;
    [SerializeField]
    private float _maxAccel;

    private Rigidbody2D _rigidBody;
    /// <summary>
    /// Distance needed to stop from max speed at max accel, v² / 2a; for example speed 4 and accel
    /// 2 give a radius of 4.
    /// </summary>
    private float slowingRadiusOnArrive => (_maxSpeed * _maxSpeed) / (2 * _maxAccel);
    private Vector3 _targetPos;

    private void Awake() => _rigidBody = GetComponent<Rigidbody2D>();
    /// <summary>
    /// Runs in FixedUpdate so the slowdown uses a fixed step and still reaches the target at very
    /// low speeds.
    /// </summary>
    private void FixedUpdate()
    {   
        //이전처럼 레이트업데이트에서 조종하면 목표위치 값에 따라 감속이 점점 미약해지고 속도가 매우 작아지면 목표에 닿지 않는 현상 발생
        SetVelocity(_rigidBody.velocity + GetArriveAccel() * Time.fixedDeltaTime);
    }

    internal void SetVelocity(Vector3 velocity)
    {
        //속도가 최고속도를 넘어가려고 할 때 최고속도로 설정
        if (velocity.magnitude > _maxSpeed)
        {
            // Uses only x and y; the z part of velocity is dropped when it is clamped.
            float lenght = Mathf.Sqrt(velocity.x * velocity.x + velocity.y * velocity.y);
            float newXvelocity = velocity.x / lenght * _maxSpeed;
            float newYvelocity = velocity.y / lenght * _maxSpeed;
            _rigidBody.velocity = Vector2.zero;
            _rigidBody.velocity += new Vector2(newXvelocity, newYvelocity);
        }
        else // 그럼 _maxSpeed보다 속도가 작으면 velocity 그대로 적용
            _rigidBody.velocity = velocity;

        if (_rigidBody.velocity.x == 0 && _rigidBody.velocity.y == 0)
            _rigidBody.angularVelocity = 0;
        // Sets a fixed spin whenever the body moves purely left.
        if (_rigidBody.velocity.x < 0 && _rigidBody.velocity.y == 0)
            _rigidBody.angularVelocity = -180;
    }

    //=========Interface==================================================================

    public SteeringBehavior SetTarget(Vector3 target)
    {
        _targetPos = target;
        return this;
    }
    public SteeringBehavior SetMaxSpeed(float v)
    {
        _maxSpeed = v;
        return this;
    }
    public SteeringBehavior SetMaxAccel(float v)
    {
        _maxAccel = v;
        return this;
    }

    /// <summary>
    /// 도착지점을 향해 적용될 가속도
    /// </summary>
    private Vector2 GetArriveAccel()
    {
        Vector2 directionVectorToTarget = _targetPos - transform.position;

        float currentSpeed = _rigidBody.velocity.magnitude;
        float distanceToTarget = directionVectorToTarget.magnitude;
        float seekAccel = _maxAccel;
        //대상에 가까울수록 속력 감소
        if (distanceToTarget < slowingRadiusOnArrive)
        {
            // Accel scales linearly with distance inside the radius; halfway in, it is half of
            // _maxAccel.
            seekAccel = Mathf.Lerp(0f, _maxAccel, distanceToTarget / slowingRadiusOnArrive);
        }
        // A zero-length direction normalizes to zero, so at the target no accel is applied.
        return directionVectorToTarget.normalized * seekAccel;
    }
}
