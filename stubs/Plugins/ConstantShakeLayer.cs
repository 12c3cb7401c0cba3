// Stand-in for ProCamera2D's ConstantShakeLayer (camera shake package not here; the game only lists layers in a preset).
using System;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    [Serializable]
    public struct ConstantShakeLayer
    {
    }
}
