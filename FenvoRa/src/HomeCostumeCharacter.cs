/*
 * Relays presses to the first HomeCostumeAnimator in its children; Start plays one press and
 * release, so the idle begins after UpRetract's delay.
 */
using UnityEngine;

public class HomeCostumeCharacter : MonoBehaviour
{
    private HomeCostumeAnimator _animator;

    private void Awake()
    {
        _animator = GetComponentInChildren<HomeCostumeAnimator>();
    }

    private void Start()
    {
        OnDown();
        OnUp();
    }

    public void OnDown()
    {
        _animator.OnDown();
    }

    public void OnUp()
    {
        _animator.OnUp();
    }
}
