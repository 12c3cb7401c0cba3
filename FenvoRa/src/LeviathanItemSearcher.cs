using UnityEngine;

/// <summary>
/// Reacts to 2D trigger contacts. InSearchAngle decides whether an item's transform falls within
/// the search angle.
/// </summary>
public class LeviathanItemSearcher : MonoBehaviour
{
    /// <summary>
    /// Half the cone in front of the boss it searches, in degrees.
    /// </summary>
    private const float SEARCH_HALF_ANGLE = 60f;

    /// <summary>
    /// An item the boss sees draws its look.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!InSearchAngle(other.transform))
            return;
        var leviathan = GetComponentInParent<Leviathan>();
        if (leviathan != null)
            leviathan.SetLookPosition(other.transform.position);
    }
    
    private bool InSearchAngle(Transform itemTransform)
    {
        Vector2 toItem = itemTransform.position - transform.position;
        return Vector2.Angle(transform.right, toItem) <= SEARCH_HALF_ANGLE;
    }
}
