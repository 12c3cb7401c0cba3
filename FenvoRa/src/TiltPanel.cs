/*
 * Each frame, tilts and moves this RectTransform by the mouse's offset from (430, 230). The offset
 * is divided by 50 and multiplied by movementScale.
 */
using UnityEngine;

public class TiltPanel : MonoBehaviour
{
    private RectTransform rectTransform; 
    private static Vector3 defaultVectorUp = new Vector3(0, 50, 50);

    public float movementScale = 1;

    public float verticalSensitivity;

    public float horizontalSensitivity;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    void Update()
    {
        SetPos();
    }

    public void SetPos()
    {
        // For example, with the mouse at (530, 230) and movementScale 1, the offset is (2, 0, 0).
        // The rotation becomes (0, 3, 3), the position x is 1.5 × verticalSensitivity, y is -0.5 ×
        // horizontalSensitivity + 50, and z is 50.
        Vector3 deltaMouse = (Input.mousePosition - new Vector3(430, 230, 0)) / defaultVectorUp.y * movementScale;
        rectTransform.rotation = Quaternion.Euler(new Vector3(-1 * deltaMouse.y, (float)(((double)deltaMouse.x - 0.5) * 2.0), (float)(((double)deltaMouse.x - 0.5) * 2.0)));
        rectTransform.position = new Vector3((float)((double)deltaMouse.x - 0.5) * verticalSensitivity, (float)((double)deltaMouse.y - 0.5) * horizontalSensitivity + defaultVectorUp.y, (deltaMouse * -1 + defaultVectorUp).z);
    }
}
