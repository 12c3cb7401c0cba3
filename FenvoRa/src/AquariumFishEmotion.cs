/*
 * Lists the emotions a fish can show, numbered from 1, so the default 0 matches none of them.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public enum AquariumFishEmotion
{
    Neutral = 1,
    Happy   = 2,
    Love    = 3,
    Shy     = 4,
    Surprise = 5,
    Fun      = 6,
}
