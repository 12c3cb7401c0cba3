/*
 * Plain data for one wave cell, holding fish as both a list and an array.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class CellWaveInfoData
{
    public List<WaveInfoFishData> fishDatas;
    public int wave;
    public float progress;
    public Color notActivatedColor;
    public int collectionOrder;
    public WaveInfoFishData[] fishes;
    public string title;
}
