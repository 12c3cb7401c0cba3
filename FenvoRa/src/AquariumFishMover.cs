/*
 * Moves a fish by setting its position directly inside a fixed rectangle, at a constant speed
 * toward a random target. Whenever the fish comes within one unit of that target, it picks a new
 * one. Init must run first: it sets speed from the data scaled by depth and places the fish at a
 * random spot. Each frame the sprite is also turned toward the current target.
 */
using UnityEngine;

public class AquariumFishMover : MonoBehaviour
{
    public Vector3 TargetPos { get; private set; }

    private Rigidbody2D _rigidBody;
    [SerializeField] private float _speed;
    [SerializeField] private float _rotateSpeed;

    private const float MIN_RETARGETING_DISTANCE_FROM_TARGET_POS = 1f;
    public const float MAX_X = 12;
    public const float MAX_Y = 6;
    public const float MIN_Y = -4.5f;

    private void Awake()
    {
        _rigidBody = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// A farther fish (distance 0 to 1) swims slower.
    /// </summary>
    public void Init(AquariumFishData info, float distance)
    {
        // Distance 0 keeps the full data speed, 0.5 gives 0.75 times it and 1 gives half.
        _speed = info.Speed * (1f - distance * 0.5f);
        _rotateSpeed = info.RotateSpeed;
        transform.position = GetRandomPosInAquarium(transform);
        SetTargetPosToRandomPosition();
    }

    private void Update()
    {
        Move();
        RotateToTarget();
    }

    private void Move()
    {
        // MoveTowards never overshoots, so the step is at most speed times frame time.
        transform.position = Vector3.MoveTowards(transform.position, TargetPos, _speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, TargetPos) < MIN_RETARGETING_DISTANCE_FROM_TARGET_POS)
        {
            // The new target may also lie within one unit, in which case another is picked next
            // frame.
            SetTargetPosToRandomPosition();
        }
    }

    private void RotateToTarget()
    {
        // Without a sprite setter on the object, the fish moves but never changes facing.
        AquariumFishSpriteSetter spriteSetter = GetComponent<AquariumFishSpriteSetter>();
        if (spriteSetter != null)
        {
            spriteSetter.SetSpriteDirection(TargetPos - transform.position);
        }
    }

    private void SetTargetPosToRandomPosition()
    {
        TargetPos = GetRandomPosInAquarium(transform);
    }

    public static Vector3 GetRandomPosInAquarium(Transform tf, bool includeOutside = false)
    {
        float maxX = includeOutside ? MAX_X + 2f : MAX_X;
        // X falls in -12..12, or -14..14 with includeOutside, and Y falls in -4.5..6. Z is kept so
        // the depth order does not change.
        return new Vector3(Random.Range(-maxX, maxX), Random.Range(MIN_Y, MAX_Y), tf.position.z);
    }
}
