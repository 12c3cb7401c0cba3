/*
 * Moves a transform with DOTween between random points of a Bound, turning it to face each new
 * point first. Set it up through the chained setters and InitSetPos before the first CalcTarget
 * call; InitSetPos zeroes the position and creates the first sequence. Each CalcTarget kills the
 * running sequence and starts a new eased move. On completion the sequence calls CalcTarget again,
 * so one call keeps it crawling indefinitely.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class CrawlMover : IMovable
{
    private System.Action _onStartMove;
    
    private Transform _transform;
    private float _yPos; 
    
    private Vector3 _currTargetPos;
    private Vector3 _velocity;
    private float _maxSpeed;
    private bool _moveNow;

    private Bound _bound;

    private Sequence _tweenSequence;
    
    Vector3 IMovable.CalcTarget()
    {
        const float minMoveDurationRatio = 10;
        const float maxMoveDurationRatio = 40;
        const float posDiffMin = 0.5f;
        
        // This is the tween length, a random value from 10 to 40.
        var duration = UnityEngine.Random.Range(minMoveDurationRatio, maxMoveDurationRatio);
        
        var targetPos = _bound.GetRandomPoint2D();

        // The distance is measured in x and y only. The bound needs points at least 0.5 away from
        // the current position, or this loop keeps drawing.
        while (Vector2.Distance(targetPos, _transform.localPosition) < posDiffMin)
            targetPos = _bound.GetRandomPoint2D();
        
        // InitSetPos creates the sequence that the first call kills.
        _tweenSequence.Kill();
        _tweenSequence = DOTween.Sequence();
        var sp = _transform.localPosition;
        var ep = targetPos;
        var dir = (ep - sp).normalized;
        // This is the signed z angle from the move direction to the transform's left side.
        // Subtracting it from the z rotation turns that side toward the target over 0.3 seconds.
        float angle = Vector3.SignedAngle(dir, -_transform.right, Vector3.forward);
        if (angle < 2)
        {
            _transform.DOLocalRotate(new Vector3(_transform.localEulerAngles.x, _transform.localEulerAngles.y,
                _transform.localEulerAngles.z - angle), 0.3f);
        }
        else
        {
            _transform.DOLocalRotate(new Vector3(_transform.localEulerAngles.x, _transform.localEulerAngles.y,
                _transform.localEulerAngles.z - angle), 0.3f);
        }
        
        _tweenSequence.Append(_transform.DOLocalMove(targetPos, duration)
            .SetEase(Ease.InOutSine));
        _tweenSequence.OnStart(() =>
        {
            _onStartMove?.Invoke();
        });
        // On completion it rewinds, then builds the next move through CalcTarget, which replaces
        // _tweenSequence. The Play that follows acts on that new, already started sequence.
        _tweenSequence.OnComplete(() =>
        {
            _tweenSequence.Rewind();
            (this as IMovable).CalcTarget();
            _tweenSequence.Play();
        });
        _tweenSequence.Play();
        
        // Returns the chosen point, while the move itself runs in the sequence.
        return targetPos;
    }
    
    public CrawlMover SetMaxSpeed(float speed)
    {
        _maxSpeed = speed;
        return this;
    }

    public CrawlMover SetOnStartMove(Action action)
    {
        _onStartMove = action;
        return this;
    }
    
    public CrawlMover SetBound(Bound bound)
    {
        _bound = bound;
        return this;
    }

    public CrawlMover SetTransform(Transform transform)
    {
        _transform = transform;
        return this;
    }

    public void InitSetPos()
    {
        _transform.localPosition = new Vector3(0, 0, 0);
        
        _yPos = _transform.localPosition.y;
        _velocity = new Vector3(0, 0, 0);
        _currTargetPos = new Vector3(0, 0, 0);
        
        _moveNow = false;
        
        _tweenSequence = DOTween.Sequence();
    }

    private void CrawlUpdate()
    {
        
    }

    void IMovable.UpdateMovable()
    {
        CrawlUpdate();
    }
    
    void IMovable.InitMovable()
    {
    }
}
