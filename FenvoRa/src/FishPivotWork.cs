/*
 * Holds a dictionary of Fish.Info entries keyed by int, and a source GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class FishPivotWork : MonoBehaviour
{
    public Dictionary<int, Fish.Info> fishInfoDic;
    public GameObject fishSrc;

    private void Awake()
    {
    }

    private void Start()
    {
    }
}
