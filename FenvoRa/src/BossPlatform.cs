using DG.Tweening;
using UnityEngine;

/// <summary>
/// The platform the diver fights the boss from; it goes back to where it started.
/// </summary>
public class BossPlatform : MonoBehaviour
{
    private Vector3 _startPosition;

    private void Awake()
    {
        _startPosition = transform.position;
    }

    public void ReenterPosition()
    {
        transform.DOMove(_startPosition, 1f);
    }
}
