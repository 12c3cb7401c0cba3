/*
 * A Unity asset, created from the asset menu, that stores an intensity value and a list of
 * constant shake layers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    [CreateAssetMenu(menuName = "Procamera2D/Constant Shake Preset", fileName = "ConstantShakePreset")]
    [Serializable]
    public class ConstantShakePreset : ScriptableObject
    {
        public float Intensity;
        public List<ConstantShakeLayer> Layers;
    }
}
