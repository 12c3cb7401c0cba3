/*
 * Component with a cached transform, a clockwise flag and a rotation speed.
 */
using UnityEngine;

public class ObjectAutoRotate : MonoBehaviour
{
    private Transform cachedTransform;
    public bool clockwise;
    public float rotateSpeed;

    private void Awake()
    {
    }

    private void LateUpdate()
    {
    }
}
