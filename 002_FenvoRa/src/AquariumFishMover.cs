using UnityEngine;

public class AquariumFishMover : MonoBehaviour
{
    public Vector3 TargetPos { get; private set; }

    private Rigidbody2D _rigidBody;
    [SerializeField] private float _speed;
    [SerializeField] private float _rotateSpeed;

    /// <summary>
    /// Tank limits are in world units; the vertical range is uneven, from -4.5 up to 6.
    /// </summary>
    private const float MIN_RETARGETING_DISTANCE_FROM_TARGET_POS = 1f;
    public const float MAX_X = 12;
    public const float MAX_Y = 6;
    public const float MIN_Y = -4.5f;

    private void Awake()
    {
    }

    public void Init(AquariumFishData info, float distance)
    {
    }

    private void Update()
    {
    }

    private void Move()
    {
    }

    private void RotateToTarget()
    {
    }

    private void SetTargetPosToRandomPosition()
    {
    }

    /// <summary>
    /// Static and public, so any transform can pick a spot without a mover instance; includeOutside
    /// defaults to false.
    /// </summary>
    public static Vector3 GetRandomPosInAquarium(Transform tf, bool includeOutside = false)
    {
        return Vector3.zero;
    }
}
