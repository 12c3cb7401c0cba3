/*
 * Holds public references to a point's transform, rigidbody, line renderer and relative joint.
 */
using UnityEngine;

public class NetPoint : MonoBehaviour
{
    public Transform myTransform;
    public Rigidbody2D myRigidbody;

    public LineRenderer lineRenderer;
    public RelativeJoint2D joint;

    public void UpdateLineRenderer()
    {
    }

    private void OnValidate()
    {
    }
}
