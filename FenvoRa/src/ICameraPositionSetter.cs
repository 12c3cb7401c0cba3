/*
 * Contract for reading touch positions, shaking the camera and mapping world points to screen.
 */
using UnityEngine;

public interface ICameraPositionSetter
{
    Vector3 GetTouchPosition();
    Vector3 GetTouchPositionOrigin();
    void CameraShake(float time, float power, Vector3 dir, float speed);
    Vector3 WorldToScreenPoint(Vector3 pos);
}
