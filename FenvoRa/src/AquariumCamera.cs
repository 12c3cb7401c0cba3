/*
 * Keeps an orthographic camera rig on a followed target, clamped to a rectangle fixed in Awake
 * from the rig's starting position and the camera's view size, and tweens it vertically relative
 * to its starting height. SetFollowTarget snaps to the target and starts the follow, which
 * LateUpdate then carries on each frame unless controlBlock is set. Reset returns the rig to its
 * start and drops the target. When a followed Unity object is destroyed, LateUpdate clears it and
 * raises onLostTarget once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class AquariumCamera : MonoBehaviour
{
    public UnityEvent onLostTarget;
    [SerializeField] private Camera _camera;
    private Transform _target;

    private Vector3 _initPosition;
    private float _initSize;

    private float _minX;
    private float _maxX;

    private float _minY;
    private float _maxY;

    private float _horizontalFactor;

    private Bounds _cameraBound;


    private void Awake()
    {
        _initPosition = transform.position;
        // Bounds takes a centre and a full size, with zero depth. For example, orthographicSize 5
        // and aspect 2 give a size of (15, 10), so x is clamped to the centre ±7.5 and y to the
        // centre ±5.
        _cameraBound = new(new Vector3(transform.position.x, transform.position.y, 0.0f),
                           new Vector3(_camera.orthographicSize * _camera.aspect * 2 * 0.75f, _camera.orthographicSize * 2, 0));
    }

    public void PanDown(float relativeY, float animTime)
    {
        // The target height is measured from the starting height, not from the current position,
        // so repeated calls with the same relativeY do not add up.
        transform.DOMove(new Vector3(transform.position.x, _initPosition.y - relativeY, transform.position.z), animTime);
    }

    public void PanUp(float relativeY, float animTime)
    {
        transform.DOMove(new Vector3(transform.position.x, _initPosition.y + relativeY, transform.position.z), animTime);
    }

    internal Bounds Bound()
    {
        return _cameraBound;
    }

    public void SetFollowTarget(float size, Transform target)
    {
        // The camera's z is always forced to -400, whatever the target's depth.
        transform.position = new Vector3(target.position.x, target.position.y, -400.0f);
        _target = target;
        _initSize = size;
    }

    public void Reset()
    {
        transform.position = new Vector3(_initPosition.x, _initPosition.y, -400.0f);
        _target = null;
    }

    /// <summary>
    /// Follows the target inside the bound unless control is blocked; a target gone stops the
    /// follow and raises onLostTarget.
    /// </summary>
    void LateUpdate()
    {
        if (controlBlock || _target == null)
        {
            // Unity's == reports a destroyed object as null, but ReferenceEquals does not. This
            // fires the event only for a target that was destroyed, not for one cleared by Reset
            // or never set.
            if (_target == null && !ReferenceEquals(_target, null))
            {
                _target = null;
                onLostTarget?.Invoke();
            }
            return;
        }
        Vector3 position = _target.position;
        // Only x and y follow the target, each clamped to the rectangle built in Awake.
        transform.position = new Vector3(Mathf.Clamp(position.x, _cameraBound.min.x, _cameraBound.max.x), Mathf.Clamp(position.y, _cameraBound.min.y, _cameraBound.max.y), -400.0f);
    }

    public bool controlBlock;
}
