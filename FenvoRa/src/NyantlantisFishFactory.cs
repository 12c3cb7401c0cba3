/*
 * Unity component holding a callback for an ancient fish's death, a FishFactory reference and a
 * leviathan flag.
 */
using System;
using UnityEngine;

public class NyantlantisFishFactory : MonoBehaviour
{
    public Action OnAncientFishDead;
    private FishFactory _fishFactory;
    private bool _madeLeviathan;
}
