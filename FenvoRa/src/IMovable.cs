using UnityEngine;

/// <summary>
/// A mover stepped each frame: set up once, then its target is worked out and it moves.
/// </summary>
public interface IMovable
{
    void InitMovable();
    Vector3 CalcTarget();
    void UpdateMovable();
}
