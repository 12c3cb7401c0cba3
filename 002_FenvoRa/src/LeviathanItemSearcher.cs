using UnityEngine;

/// <summary>
/// Reacts to 2D trigger contacts. InSearchAngle decides whether an item's transform falls within
/// the search angle.
/// </summary>
public class LeviathanItemSearcher : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
    }
    
    private bool InSearchAngle(Transform itemTransform)
    {
        return default;
    }
}
