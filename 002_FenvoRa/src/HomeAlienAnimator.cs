using DG.Tweening;
using UnityEngine;
/// <summary>
/// An alien costume variant with a sprite root and a horizontal direction flag.
/// </summary>
public class HomeAlienAnimator : HomeCostumeAnimator
{
    [SerializeField] private Transform _spriteRoot;
    private bool _moveRight = true;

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

    private void Update()
    {
    }

    private void ChangeDirection()
    {
    }
}
