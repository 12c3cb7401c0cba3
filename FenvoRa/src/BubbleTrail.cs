using System.Collections;
using UnityEngine;

/// <summary>
/// A trail of bubbles that moves along its iterator's path and clears at the end.
/// </summary>
public class BubbleTrail<T> : MonoBehaviour
{
    public PathEmitIterator Iterator;

    public void Initialize()
    {
        StartCoroutine(FollowRoutine());
    }

    IEnumerator FollowRoutine()
    {
        float duration = Iterator.GetPathDuration();
        for (float time = 0f; time < duration; time += Time.deltaTime)
        {
            transform.localPosition = Iterator.GetPoint(time);
            yield return null;
        }
        Iterator.Clear();
    }
}
