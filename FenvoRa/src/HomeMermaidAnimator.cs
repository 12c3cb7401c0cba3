/*
 * Mermaid costume that swims left and right in Update while enabled, flipping at each turn and
 * moving behind other sprites after a touch. StopIdle disables the component, so a press halts the
 * swim, and StartIdle re-enables it together with the breathing loop.
 */
using DG.Tweening;
using UnityEngine;

public class HomeMermaidAnimator : HomeCostumeAnimator
{
    private bool _moveRight = true;
    private bool _inBack = false;
    [SerializeField] private float _speed = 0.9f;

    private void Update()
    {
        // Speed is in world units per second; at 0.9, one leg between -0.7 and 0.2 takes about a
        // second.
        float xAmount = (_moveRight ? _speed : -_speed) * Time.deltaTime;
        _characterSprite.transform.position += new Vector3(xAmount, 0);

        float xPosition = _characterSprite.transform.position.x;

        // Checking the direction keeps a turn from firing again on the frames when she is still
        // past the edge.
        if (xPosition > 0.2f && _moveRight == true)
        {
            ChangeDirection();
        }
        else if (xPosition < -0.7f && _moveRight == false)
        {
            ChangeDirection();
        }
    }

    private void ChangeDirection()
    {
        if (_inBack)
            ToggleBackFront();

        _moveRight = !_moveRight;
        _characterSprite.flipX = !_moveRight;
    }

    /// <summary>
    /// Going back and coming to the front each shift sortingOrder by one, so a dive and its return
    /// leave the order where it began.
    /// </summary>
    private void ToggleBackFront()
    {
        if (!_inBack)
            MoveToBack();
        else
            MoveToFront();

        _inBack = !_inBack;
    }

    private void MoveToBack()
    {
        _characterSprite.sortingOrder--;
    }

    private void MoveToFront()
    {
        _characterSprite.sortingOrder++;
    }

    public override void StartIdle()
    {
        StartBounceIdle();

        enabled = true;
    }

    public override void StopIdle()
    {
        _bounceIdleTween?.Kill();

        _characterSprite.transform.localScale = _characterInitScale;
        enabled = false;
    }

    public override void OnDown()
    {
        DownBounce();
        StopIdle();
    }

    public override void OnUp()
    {
        UpRetract();
        // A touched mermaid dives behind; she comes to the front again at her next turn.
        if (!_inBack)
            ToggleBackFront();
    }
}
