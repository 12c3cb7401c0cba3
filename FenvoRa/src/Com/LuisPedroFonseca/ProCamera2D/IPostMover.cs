/*
 * Contract for parts that run after movement each step, with an order value.
 */
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public interface IPostMover
    {
        void PostMove(float deltaTime);
        int PMOrder { get; set; }
    }
}
