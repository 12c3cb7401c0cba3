/*
 * Scrolls a wave sprite left at a fixed step per frame while bobbing it on a sine of time, and
 * jumps it back to its start position once it has moved a full sprite width past the origin.
 * StartMove and StopMove toggle the component, which pauses or resumes Update.
 */
using UnityEngine;

public class EndingWave : MonoBehaviour
{
    [SerializeField]
    private float _xSpeed;

    public float XSpeed
    {
        get => _xSpeed;
        set => _xSpeed = value;
    }

    [SerializeField]
    private float _period;

    public float Period
    {
        get => _period;
        set => _period = value;
    }

    [SerializeField]
    private float _yMoveAmount;

    [SerializeField]
    private SpriteRenderer _spriteRenderer;

    private float _spriteWidth;
    private float _startXPos;
    private float _startYPos;

    void Start()
    {
        _startXPos = transform.localPosition.x;
        _startYPos = transform.localPosition.y;
        // Stored negative, so with a 20-unit-wide sprite the wrap happens once local x reaches
        // -20.
        _spriteWidth = _spriteRenderer.sprite.bounds.size.x * -1;
    }

    void Update()
    {
        if(transform.localPosition.x <= _spriteWidth)
        {
            transform.localPosition = new Vector3(_startXPos, _startYPos);
        }

        // Moves x at a fixed step per frame (_xSpeed / 60). The sine amplitude is
        // _yMoveAmount.
        transform.localPosition = new Vector3(transform.localPosition.x - (_xSpeed / 60f), 
            (_startYPos + Mathf.Sin(Time.time * _period) * _yMoveAmount),
            0f);
    }

    public void StartMove()
    {
        enabled = true;
    }

    public void StopMove()
    {
        enabled = false;
    }

    public float Speed
    {
        get => XSpeed;
        set => XSpeed = value;
    }

    public float WavePeriod
    {
        get => Period;
        set => Period = value;
    }
}
