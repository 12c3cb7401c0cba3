using UnityEngine;

public static class UITransformTools
{
    public static RectTransform GetRectTransformComponent(Transform transform)
    {
        // The cast skips a component lookup when the transform already is a RectTransform.
        return transform as RectTransform ?? transform.GetComponent<RectTransform>();
    }
}
