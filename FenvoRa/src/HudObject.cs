/*
 * Keeps a target transform and offset for a UI element, its own and its parent's RectTransform,
 * and a rotate flag.
 */
using UnityEngine;

public class HudObject : MonoBehaviour
{
    public Transform targetTrans;
    public Vector3 offset;
    private RectTransform myRectTrans;
    private RectTransform parentRectTrans;
    public bool bRotate;

    private void Awake()
    {
    }

    private void LateUpdate()
    {
    }

    private void Init()
    {
    }

    public void UpdateUiLocalPosFromTargetPos()
    {
    }
}
