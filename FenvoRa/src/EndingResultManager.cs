/*
 * Picks the wave set for the result screen: when ResultEndingAreaDatabase reports the Ending area
 * the normal-result waves are hidden, and for any other area the ending-result waves are hidden
 * instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class EndingResultManager : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> _endingResultWaveObjects = new List<GameObject>();

    [SerializeField]
    private List<GameObject> _normalResultWaveObjects = new List<GameObject>();

    void Start()
    {
        if (ResultEndingAreaDatabase.Instance.GetEndingArea() == ResultEndingAreaDatabase.EndingArea.Ending)
        {
            _normalResultWaveObjects.ForEach(x => x.SetActive(false));
        }
        else
        {
            _endingResultWaveObjects.ForEach(x => x.SetActive(false));
        }
    }
}
