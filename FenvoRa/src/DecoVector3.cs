/*
 * Plain three-float struct for saved deco positions and scales. Its implicit conversions both ways
 * let code assign it to or from Unity's Vector3 directly.
 */
using UnityEngine;

public struct DecoVector3
{
    public float x;

    public float y;

    public float z;

    public DecoVector3(Vector3 position)
    {
        x = position.x;
        y = position.y;
        z = position.z;
    }

    public DecoVector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static implicit operator Vector3(DecoVector3 preCastedData)
    {
        return new Vector3(preCastedData.x, preCastedData.y, preCastedData.z);
    }

    public static implicit operator DecoVector3(Vector3 position)
    {
        return new DecoVector3(position);
    }
}
