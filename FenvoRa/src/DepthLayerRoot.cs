/*
 * Keeps an inspector-assigned array of DepthLayer components and a separate layer count.
 */
using UnityEngine;

public class DepthLayerRoot : MonoBehaviour
{
    [SerializeField]
    private DepthLayer[] _depthLayers;
    private int _layerCount;

    private void Start()
    {
    }

    private void LateUpdate()
    {
    }
}
