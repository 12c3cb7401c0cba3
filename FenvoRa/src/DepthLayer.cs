/*
 * Holds one depth layer's settings: its transform, an offset, a movement scale, vertical and
 * horizontal sensitivities, an inspector-set lerp value and three sprite renderers.
 */
using UnityEngine;

public class DepthLayer : MonoBehaviour
{
    public Transform myTransform;
    public Vector3 offset;
    public float movementScale;
    public float verticalSensitivity;
    public float horizontalSensitivity;
    [SerializeField]
    private float _lerpValue;

    public void SetPos(Vector3 dir)
    {
    }

    private void OnValidate()
    {
    }

    // The three parts of the layer, from the back.
    public SpriteRenderer pebbles;
    public SpriteRenderer grasses;
    public SpriteRenderer bushes;
}
