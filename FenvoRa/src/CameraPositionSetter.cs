/*
 * Holds one static ICameraPositionSetter slot shared by all code, null until assigned.
 */
using DG.Tweening;
using UnityEngine;

public class CameraPositionSetter 
{
    public static ICameraPositionSetter Instance;
}
