using UnityEngine;

/// <summary>
/// In-game camera: once startingCameraSizeByLand is set, it zooms in to MinSize.
/// </summary>
public class CameraCtrl : MonoBehaviour
{
    public float MinSize = 5f;
    public bool startingCameraSizeByLand;
    public float zoomSpeed = 2f;

    private Camera cam;

    void Awake()
    {
        cam = GetComponent<Camera>();
    }

    void LateUpdate()
    {
        if (!startingCameraSizeByLand || cam == null)
        {
            return;
        }
        cam.orthographicSize = Mathf.MoveTowards(cam.orthographicSize, MinSize, zoomSpeed * Time.deltaTime);
    }
}
