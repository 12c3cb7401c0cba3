using UnityEngine;

/// <summary>
/// The diver as the boss fight sees it: its player code and what it looks at.
/// </summary>
public class PlayerInterface : MonoBehaviour
{
    public int PlayerCode => gameObject.GetInstanceID();

    /// <summary>
    /// Turns the diver to face the target.
    /// </summary>
    public void SetTargetPosition(Transform target)
    {
        Vector3 scale = transform.localScale;
        scale.x = Mathf.Abs(scale.x) * (target.position.x < transform.position.x ? -1f : 1f);
        transform.localScale = scale;
    }
}
