using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// A Cheshire costume variant with an up-down tween and a teleport to a fixed root position.
/// </summary>
public class HomeCheshireAnimator : HomeCostumeAnimator
{
    [SerializeField] private Transform _spriteRootTransform;
    private readonly Vector3 TELEPORT_ROOT_POSITION = new Vector3(-1.735f, 0.7748f);
    private Tween _updownTween;
    private bool _teleportNow = false;

    public override void OnDown()
    {
    }

    public override void OnUp()
    {
    }

    public override void StartIdle()
    {
    }

    public override void StopIdle()
    {
    }

    private void Teleport()
    {
    }
}
